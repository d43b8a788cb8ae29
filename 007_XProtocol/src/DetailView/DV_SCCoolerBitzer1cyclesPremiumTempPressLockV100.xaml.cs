/*
 * Code-behind for a WPF detail view of one refrigeration controller. It refreshes a bound model
 * and the equipment animations from each received data frame, and it turns button clicks into
 * setup dialogs that write single parameters to the controller. UpdateUI hands each frame to the
 * model first, then drives the animations from the model's output flags. While the defrost
 * schedule window is open, UpdateUI also copies the schedule into that window. Each setup handler
 * passes a title, current value, unit, write address, scale, range text and limits to base-class
 * helpers, and several setpoint limits are read from neighbouring setpoints held in the model.
 * Edits made in the schedule window come back through ChangeDefrostTime, which writes each slot's
 * hour and minute to a pair of addresses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100 : BaseDetailView {

        /// <summary>
        /// Bound view model, taken from the XAML resource named "model" in Init. It stays null
        /// until Init runs, and every handler that reads settings or output flags goes through it.
        /// </summary>
        private DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model model = null;

        /// <summary>
        /// Non-null only while the defrost schedule dialog is open: btnSetupDefrostSchedule_Click
        /// sets it before ShowDialog and clears it afterwards, and UpdateUI uses the null test to
        /// decide whether to push schedule data.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;
        
        #region init

        /// <summary>
        /// This constructor leaves controller unset, so Init does not copy a controller name into
        /// the model.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100() {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init so that Init can copy its Name into the model.
        /// InitializeComponent must run first because the model is a XAML resource that it creates.
        /// </summary>
        public DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100(Controller ctrl)
            : base() {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Sets visibility from any thread. On the element's own dispatcher thread it applies
        /// Visible or Collapsed at once; otherwise it queues the same call with BeginInvoke and
        /// returns before the change takes effect. Collapsed, unlike Hidden, also frees the
        /// element's layout space.
        /// </summary>
        public void ShowUI(UIElement el, bool b) {
            if (el.CheckAccess()) {
                if (b) el.Visibility = Visibility.Visible;
                else el.Visibility = Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el,
                                          b);
        }

        /// <summary>
        /// Delegate with ShowUI's own signature, so that the method can queue a call to itself
        /// through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        /// <summary>
        /// Looks up the model resource loaded by InitializeComponent. Both constructors call this
        /// only after InitializeComponent, because before that the resource lookup would give null.
        /// </summary>
        private void Init() {
            model = (this.Resources["model"] as DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model);
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        #endregion
        
        #region UpdateUI

        /// <summary>
        /// Per-frame refresh. The model parses the raw frame first, so the animation states below
        /// use this frame's output flags rather than the previous frame's.
        /// </summary>
        public override void UpdateUI(byte[] data) {
            model.Update(data);

            // Each animation name follows one output flag or an OR of several; for example,
            // Defrost follows DO_Defrost and Evaporator follows DO_Fan.
            UpdateAnimation(this.ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(this.ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(this.ani, "SolenoidValve", model.DO_SV);
            // Compressor and Pipe share one condition. They run when any of DO_CMain, DO_CY or
            // DO_CD is set, so DO_CY alone is enough to animate both.
            UpdateAnimation(this.ani, "Compressor", (model.DO_CMain || model.DO_CY || model.DO_CD));
            UpdateAnimation(this.ani, "Pipe", (model.DO_CMain || model.DO_CY || model.DO_CD));
            // The condenser animates while any of the four condenser fan outputs is on, and it
            // stops only when DO_CF1 to DO_CF4 are all off.
            UpdateAnimation(this.ani, "Condensor", (model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4));

            // Only while the schedule dialog is open, every frame gives the chart the current time
            // and all ten defrost start times. A change written from the chart therefore appears
            // once a later frame reports it.
            if(defrostScheduleWnd != null) {
                // The chart's current time comes from bytes 4 and 6 of the raw frame, not from
                // model properties.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Slots 1 to 10 take their hour and minute from the model's DefrostCount_Step
                // properties, narrowed to byte. All ten slots receive the same fourth argument,
                // the frame byte at 0x10a widened to ushort.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostCount_Step1Hour, (byte)model.DefrostCount_Step1Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostCount_Step2Hour, (byte)model.DefrostCount_Step2Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostCount_Step3Hour, (byte)model.DefrostCount_Step3Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostCount_Step4Hour, (byte)model.DefrostCount_Step4Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostCount_Step5Hour, (byte)model.DefrostCount_Step5Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostCount_Step6Hour, (byte)model.DefrostCount_Step6Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostCount_Step7Hour, (byte)model.DefrostCount_Step7Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostCount_Step8Hour, (byte)model.DefrostCount_Step8Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostCount_Step9Hour, (byte)model.DefrostCount_Step9Min, (ushort)data[0x10a]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostCount_Step10Hour, (byte)model.DefrostCount_Step10Min, (ushort)data[0x10a]);
            }
        }

        #endregion

        #region Override Func
        
        /// <summary>
        /// Power toggle click. Without a controller it shows a localized error and returns before
        /// any setup call.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(
                    Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Writes address 0xF4, using the controller's byte 0x2c as the current value.
            // Throughout this view the recent_data index equals the write address minus 0xC8, and
            // 0xF4 − 0xC8 = 0x2c. The last argument, 1, is what separates this button from forced
            // defrost.
            SetupChangePowerValue(0xF4, (ushort)controller.recent_data[0x2c], 1);
        }
        /// <summary>
        /// Forced defrost click, guarded against a missing controller in the same way as the power
        /// toggle.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(
                    Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Uses the same address 0xF4 and current byte 0x2c as the power toggle, so both
            // buttons act on one register. This call goes through SetupChangeDefrostValue and
            // passes 4 instead of 1.
            SetupChangeDefrostValue(0xF4, (ushort)controller.recent_data[0x2c], 4);
        }

        /// <summary>
        /// 50% run setpoint. Together the five staging handlers keep the base setpoint (LP or Temp)
        /// &lt; 50% run ≤ 75% stop &lt; 75% run ≤ 100% stop &lt; 100% run. Each handler reads its
        /// limits from the model's current neighbouring values.
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e) {
            string strRange;
            // PRESSURE and TEMP_PRESS both use the low-pressure setpoint as the lower neighbour
            // and bar as the unit. A control type that matches neither branch opens no dialog.
            if(model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.PRESSURE
                || model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // Worked example: with Setting_LP at 2.0 and Setting_75_50_Stop at 3.5, the range
                // text is 2.1~3.5 and the limits passed are 2.1 and 3.5.
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_LP + 0.1), model.Setting_75_50_Stop ), "bar");
                // Address 0x102. In this view, scale 10d goes with one-decimal values and 1d with
                // whole-number values, as the range texts show.
                SetupControllerValue(
                    Res2Str("fifty_percent_run"),
                    string.Format("{0:F1}bar", model.Setting_50_10_Run), "bar",
                    0x102, 10d, strRange, (model.Setting_LP + 0.1), model.Setting_75_50_Stop );
            }else if(model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE) {
                // In TEMPERATURE mode the lower neighbour is the temperature setpoint and the unit
                // is ℃. The upper limit is still the 75% stop point.
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_Temp + 0.1), model.Setting_75_50_Stop ), "℃");
                SetupControllerValue(
                    Res2Str("fifty_percent_run"),
                    string.Format("{0:F1}bar", model.Setting_50_10_Run), "℃",
                    0x102, 10d, strRange, (model.Setting_Temp + 0.1), model.Setting_75_50_Stop );
            }
        }

        /// <summary>
        /// 75% stop threshold. Its lower bound is the 50% run point, inclusive, and its upper bound
        /// is the 75% run point minus 0.1, so it may equal 50% run but must stay below 75% run.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e) {
            string strRange;

            if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.PRESSURE
                || model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // Example: 50% run at 3.0 and 75% run at 4.0 give limits of 3.0 and 3.9. Address
                // 0x103.
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1)), "bar");
                SetupControllerValue(
                    Res2Str("seventy_five_percent_stop"),
                    string.Format("{0:F1}bar", model.Setting_75_50_Stop), "bar",
                    0x103, 10d, strRange, model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1));
            } else if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE) {
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1)), "℃");
                SetupControllerValue(
                    Res2Str("seventy_five_percent_stop"),
                    string.Format("{0:F1}bar", model.Setting_75_50_Stop), "℃",
                    0x103, 10d, strRange, model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1));
            }
        }

        /// <summary>
        /// 75% run threshold, allowed from the 75% stop point plus 0.1 up to the 100% stop point.
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e) {
            string strRange;

            if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.PRESSURE
                || model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // Example: 75% stop at 3.5 and 100% stop at 4.5 give 3.6~4.5. Address 0x104.
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop), "bar");
                SetupControllerValue(
                    Res2Str("seventy_five_percent_run"),
                    string.Format("{0:F1}bar", model.Setting_75_50_Run), "bar",
                    0x104, 10d, strRange, (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop);
            } else if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE) {
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop), "℃");
                SetupControllerValue(
                    Res2Str("seventy_five_percent_run"),
                    string.Format("{0:F1}bar", model.Setting_75_50_Run), "℃",
                    0x104, 10d, strRange, (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop);
            }
        }

        /// <summary>
        /// 100% stop threshold, allowed from the 75% run point up to the 100% run point minus 0.1.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e) {
            string strRange;

            if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.PRESSURE
                || model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // Example: 75% run at 4.0 and 100% run at 5.0 give 4.0~4.9. Address 0x105.
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, (model.Setting_100_Run - 0.1)), "bar");
                SetupControllerValue(
                    Res2Str("one_hundred_percent_stop"),
                    string.Format("{0:F1}bar", model.Setting_100_Stop), "bar",
                    0x105, 10d, strRange, model.Setting_75_50_Run, (model.Setting_100_Run - 0.1));
            } else if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE) {
                strRange = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, (model.Setting_100_Run - 0.1)), "℃");
                SetupControllerValue(
                    Res2Str("one_hundred_percent_stop"),
                    string.Format("{0:F1}bar", model.Setting_100_Stop), "℃",
                    0x105, 10d, strRange, model.Setting_75_50_Run, (model.Setting_100_Run - 0.1));
            }
        }

        /// <summary>
        /// 100% run threshold, the top of the chain. Its lower limit is the 100% stop point plus
        /// 0.1, and its upper limit is a fixed number rather than another setting.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e) {
            string strRange;

            if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.PRESSURE
                || model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // In the pressure modes the cap is 15.0 bar; for example, 100% stop at 4.9 gives
                // 5.0~15.0. Address 0x106.
                strRange = Range2Str(string.Format("{0:F1}~15.0", (model.Setting_100_Stop + 0.1)), "bar");
                SetupControllerValue(
                    Res2Str("one_hundred_percent_run"),
                    string.Format("{0:F1}bar", model.Setting_100_Run), "bar",
                    0x106, 10d, strRange, model.Setting_100_Stop + 0.1, 15d);
            } else if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE) {
                // In temperature mode the cap is 100.0 ℃ instead of 15.0.
                strRange = Range2Str(string.Format("{0:F1}~100.0", (model.Setting_100_Stop + 0.1)), "℃");
                SetupControllerValue(
                    Res2Str("one_hundred_percent_run"),
                    string.Format("{0:F1}bar", model.Setting_100_Run), "℃",
                    0x106, 10d, strRange, (model.Setting_100_Stop + 0.1), 100d);
            }
        }

        /// <summary>
        /// Temperature setpoint at address 0xff. A dialog opens only in TEMPERATURE or TEMP_PRESS
        /// mode; in PRESSURE mode the click does nothing.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e) {
            string strRange;
            if(model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE ) {
                // In TEMPERATURE mode the setpoint must stay at least 0.1 below the 50% run point,
                // which mirrors the Temp + 0.1 lower bound used by the 50% run dialog. For
                // example, 50% run at -10.0 gives -45.0~-10.1.
                strRange = Range2Str(string.Format("-45.0~{0:F1}", (model.Setting_50_10_Run - 0.1)), "℃");
                
                SetupControllerValue(
                    Res2Str("set_temp"),
                    string.Format("{0:F1}℃", model.Setting_Temp), "℃",
                    0xff, 10d, strRange, -45.0, model.Setting_50_10_Run - 0.1);
            }else if(model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // In TEMP_PRESS mode the staging points use the LP setpoint instead, so the
                // temperature setpoint gets the fixed range -45.0 to 100.0.
                SetupControllerValue(
                    Res2Str("set_temp"),
                    string.Format("{0:F1}℃", model.Setting_Temp), "℃",
                    0xff, 10d, Range2Str("-45.0~100.0", "℃"), -45d, 100d);
            }
        }

        /// <summary>
        /// Temperature deviation at 0x100, offered only in TEMP_PRESS mode, with a fixed range of
        /// 0.1~9.9.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e) {
            if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS)
                SetupControllerValue(
                    Res2Str("temper_dev"),
                    string.Format("{0:F1}℃", model.Setting_TempDev), "℃",
                    0x100, 10d, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Low-pressure setpoint at 0x101, offered only in the two pressure-based modes.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e) {
            if(model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.PRESSURE
                || model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMP_PRESS) {
                // The upper limit is the 50% run point minus 0.1, matching the LP + 0.1 lower
                // bound of the 50% run dialog. For example, 50% run at 2.5 gives -1.0~2.4.
                string strRange = Range2Str(string.Format("-1.0~{0:F1}", (model.Setting_50_10_Run - 0.1)), "bar");
                SetupControllerValue(
                    Res2Str("lp_set"),
                    string.Format("{0:F1}bar", model.Setting_LP), "bar",
                    0x101, 10d, strRange, -1, (model.Setting_50_10_Run - 0.1));
            }
        }

        /// <summary>
        /// Outage recovery delay in seconds at 0xf8; its current byte is 48, which is 0xf8 − 0xC8.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e) {
            // The trailing arguments add one 'unused' choice: the value 0, shown with the
            // localized unused label, plus a flag that is true when the controller's byte equals
            // that value. In each such handler here, the unused value is the range text's minimum
            // times the scale, minus 1: here 1 × 1 − 1 = 0.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"), model.ParamSetting_OutageRecovery, Res2Str("sec"),
                0xf8, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[48] == 0));
        }

        /// <summary>
        /// Stop delay at 0xf9, current byte 49; 1 to 250 s, or unused.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"), model.ParamSetting_StopDelay, Res2Str("sec"),
                0xf9, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[49] == 0));
        }

        /// <summary>
        /// Compressor delay at 0xfa, current byte 50.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp_delay"), model.ParamSetting_CompDelay, Res2Str("sec"),
                0xfa, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }

        /// <summary>
        /// Compressor restart at 0xfb, byte 51. Its range runs to 600 s instead of 250.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("comp_restart"), model.ParamSetting_CompRestart, Res2Str("sec"),
                0xfb, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), ( controller.recent_data[51] == 0));
        }

        /// <summary>
        /// Condenser fan delay at 0xfc, byte 52.
        /// </summary>
        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("condenser_fan_delay"), model.ParamSetting_CFDelay, Res2Str("sec"),
                0xfc, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        /// <summary>
        /// ECO output at 0xfe. Besides a minute count from 1 to 60, it offers three named choices
        /// stored as codes outside that range: 0 for unused, -1 for 75% and -2 for 100%.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e) {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(-1, "75%");
            values.Add(-2, "100%");

            // The multi-matched variant takes the whole list and the raw byte 54 (0xfe − 0xC8),
            // instead of a precomputed unused flag.
            SetupControllerValue_MultiMatchedValue(
                Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"),
                0xfe, 1, Range2Str("1~60", Res2Str("minute")), 1, 60,
                true, values, controller.recent_data[54]);
        }

        /// <summary>
        /// DI6 input role at 0x18c: code 0 is OFS and code 1 is MPV. The same byte, 0xc4, also
        /// decides which title btnSetupWarnOilFlow_Click shows.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFS");
            items.Add(1, "MPV");

            SetupControllerListValue("DI6", controller.recent_data[0xc4], 0x18c, true, items);
        }

        /// <summary>
        /// Control method at 0x107, byte 63: 0 pressure, 1 temperature, 2 temperature and pressure.
        /// The setpoint handlers above branch on model.ControlType, which sets their ranges and
        /// units.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("temper_pressure"));

            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63], 0x107, true, items);
        }

        /// <summary>
        /// Air-blow mode at 0x108, byte 64. This overload takes the clicked element as sender
        /// instead of an explicit title.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[64], 0x108, true, items);
        }

        /// <summary>
        /// Number of condenser fan steps at 0x109, byte 65: 0 unused, then 1 to 4.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));

            SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65], 0x109, true, items);
        }
        
        /// <summary>
        /// Condenser fan switching mode at 0x10a, byte 66.
        /// </summary>
        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66], 0x10a, true, items);
        }

        /// <summary>
        /// Condenser fan high-pressure point at 0x10b. Its current value is passed as
        /// model.OS_CFHP, and its range is fixed at -1.0 to 50.0 bar rather than taken from
        /// neighbouring settings.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(
                    Res2Str("condenser_fan_hp"),
                    
                    model.OS_CFHP, "bar",
                    0x10b, 10d, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// Deviation for the condenser fan high-pressure point at 0x10c, from 0.1 to 5.0 bar.
        /// </summary>
        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(
                    Res2Str("condenser_fan_hp_dev"),
                    model.OS_CFHPDev, "bar",
                    0x10c, 10d, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        /// <summary>
        /// DI17 role at 0x10d, byte 69: 0 WFS, 1 confined.
        /// </summary>
        private void btnSetupDI17Choice_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, "WFS");
            items.Add(1, Res2Str("be_confined"));

            SetupControllerListValue(sender, controller.recent_data[69], 0x10d, true, items);
        }

        /// <summary>
        /// Confinement alert behaviour at 0x10e, byte 0x46.
        /// </summary>
        private void btnSetupConfinement_alert_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("warning_confinement"));
            items.Add(1, Res2Str("confinement_stop"));

            SetupControllerListValue(Res2Str("confinement_alert"), controller.recent_data[0x46], 0x10e, true, items);
        }
        /// <summary>
        /// Product selection at 0x10f, byte 0x47: 0 unit cooler, 1 chiller.
        /// </summary>
        private void btnSetupProduct_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("chiller"));

            SetupControllerListValue(Res2Str("product_select"), controller.recent_data[0x47], 0x10f, true, items);
        }

        /// <summary>
        /// Screw compressor model at 0x110, byte 0x48, chosen from three fixed labels.
        /// </summary>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, "CSH");
            items.Add(1, "HS64/53");
            items.Add(2, "HS74");

            SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[0x48], 0x110, true, items);
        }

        /// <summary>
        /// Compressor start method at 0x111, byte 0x49.
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("yd_type"));
            items.Add(1, Res2Str("pw_type"));

            SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[0x49], 0x111, true, items);
        }

        /// <summary>
        /// Y-D delay at 0x112. It is the one delay here with scale 10d and a one-decimal range, 0.1
        /// to 30.0 s, and its unused value 0 is 0.1 × 10 − 1; byte 74.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    Res2Str("sec"),
                    0x112, 10d, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30d, true, 0, Res2Str("unused"), (controller.recent_data[74] == 0));
        }

        /// <summary>
        /// Step run order at 0x113, byte 0x4b.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1_2"));
            items.Add(1, Res2Str("step3_2"));

            SetupControllerListValue(Res2Str("step_run"), controller.recent_data[0x4b], 0x113, true, items);
        }

        /// <summary>
        /// 50% run time in minutes at 0x114, byte 76; 1 to 240, or unused. Its title reuses the 50%
        /// run label from the setpoint above.
        /// </summary>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("fifty_percent_run"),
                    model.CompControl_50Run, Res2Str("minute"), 
                    0x114, 1d, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[76] == 0));
        }

        /// <summary>
        /// Start time at 0x115, byte 0x4d, 1 to 999 s.
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("start_time3"),
                    model.CompControl_StartTime, Res2Str("sec"),
                    0x115, 1d, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), (controller.recent_data[0x4d] == 0));
        }

        /// <summary>
        /// The 25% to 100% stage delays at 0x116 to 0x119 share the 1 to 600 s range. Their bytes,
        /// 0x4e to 0x51, again equal the address minus 0xC8.
        /// </summary>
        private void btnSetup25Delay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("percent25_delay"),
                    model.CompControl_25Delay, Res2Str("sec"),
                    0x116, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[0x4e] == 0));
        }

        private void btnSetup50Delay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("percent50_delay"),
                    model.CompControl_50Delay, Res2Str("sec"),
                    0x117, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[0x4f] == 0));
        }

        private void btnSetup75Delay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("percent75_delay"),
                    model.CompControl_75Delay, Res2Str("sec"),
                    0x118, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[80] == 0));
        }

        private void btnSetup100Delay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("percent100_delay"),
                    model.CompControl_100Delay, Res2Str("sec"),
                    0x119, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[0x51] == 0));
        }

        
        /// <summary>
        /// Stop-and-start output at 0x187, byte 0xbf, 1 to 360 s.
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("stop_n_start_output"),
                    model.CompControl_StopAndStartOut, Res2Str("sec"),
                    0x187, 1d, Range2Str("1~360", Res2Str("sec")), 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[0xbf] == 0));
        }

        /// <summary>
        /// LSV output at start at 0xfd, byte 0x35 (0xfd − 0xC8 = 53).
        /// </summary>
        private void btnSetupLSVOutAtStart_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lsv_out_at_start"), controller.recent_data[0x35], 0xfd, true, items);
        }

        /// <summary>
        /// Stop type at 0x18f, byte 0xc7. Codes 0, 1 and 2 are written in either branch and only
        /// the labels change: in TEMPERATURE mode code 1 reads as temperature, and in every other
        /// mode as pressure.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e) {
            if (model.ControlType == DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model.CONTROL_TYPE.TEMPERATURE) {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("time"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("time_temp"));

                SetupControllerListValue(
                        Res2Str("stop_type"),
                        controller.recent_data[0xc7],
                        0x18f, true, items);
            } else {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("time"));
                items.Add(1, Res2Str("pressure"));
                items.Add(2, Res2Str("time_press"));

                SetupControllerListValue(
                        Res2Str("stop_type"),
                        controller.recent_data[0xc7],
                        0x18f, true, items);
            }
        }

        /// <summary>
        /// Air-blow pump alarm time at 0x121, byte 89. Its title is the model's DI1 name, so the
        /// label follows whatever the model reports for that input.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"),
                    0x121, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[89] == 0));
            
        }

        /// <summary>
        /// Compressor alarm time at 0x122, byte 90.
        /// </summary>
        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_comp"),
                    model.AlarmSetting_Comp, Res2Str("sec"),
                    0x122, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[90] == 0));
        }

        /// <summary>
        /// LP input alarm time at 0x123, byte 0x5b, with a range up to 600 s.
        /// </summary>
        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("lp_input_alarm"),
                    model.AlarmSetting_LPIn, Res2Str("sec"),
                    0x123, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[0x5b] == 0));
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("hp_input_alarm"),
                    model.AlarmSetting_HPIn, Res2Str("sec"),
                    0x124, 1d, Range2Str("1~250", Res2Str("sec")), 1d, 250d, true, 0, Res2Str("unused"), (controller.recent_data[0x5c] == 0));
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("int_alarm"),
                    model.AlarmSetting_INT, Res2Str("sec"),
                    0x125, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x5d] == 0));
        }

        /// <summary>
        /// Oil flow alarm at 0x126, byte 94. The title depends on the DI6 role in byte 0xc4: code 0
        /// (OFS) gets the localized oil flow label, and any other code gets "MPV". Both branches
        /// pass the same address, range and current value.
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e) {
            if (controller.recent_data[0xc4] == 0) {
                SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_flow_alarm"),
                    model.AlarmSetting_OFSMPV, Res2Str("sec"),
                    0x126, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
            } else {
                SetupControllerValue_SingleMatchedValue(
                    "MPV",
                    model.AlarmSetting_OFSMPV, Res2Str("sec"),
                    0x126, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
            }
            
        }

        /// <summary>
        /// Oil level alarm at 0x127, byte 95.
        /// </summary>
        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_level_alarm"),
                    model.AlarmSetting_OLS, Res2Str("sec"),
                    0x127, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        /// <summary>
        /// Oil differential pressure alarm at 0x128, byte 0x60.
        /// </summary>
        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_dp_alarm"),
                    model.AlarmSetting_ODS, Res2Str("sec"),
                    0x128, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x60] == 0));
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("oil_fan_alarm"),
                    model.AlarmSetting_OilFan, Res2Str("sec"),
                    0x129, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[97] == 0));
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_rp"),
                    model.AlarmSetting_RP, Res2Str("sec"),
                    0x12a, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x62] == 0));
        }

        /// <summary>
        /// Defrost sensing time at 0x12b, byte 0x63.
        /// </summary>
        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("defrost_sensing_time"),
                    model.AlarmSetting_Defrost, Res2Str("sec"),
                    0x12b, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x63] == 0));
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_time_remote"),
                    model.AlarmSetting_Remote, Res2Str("sec"),
                    0x12c, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[100] == 0));
        }

        /// <summary>
        /// The condenser fan 1 to 4 alarms use consecutive addresses 0x12d to 0x130 and bytes 0x65
        /// to 0x68.
        /// </summary>
        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan1_alarm"),
                    model.AlarmSetting_CF1, Res2Str("sec"),
                    0x12d, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x65] == 0));
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan2_alarm"),
                    model.AlarmSetting_CF2, Res2Str("sec"),
                    0x12e, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x66] == 0));
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan3_alarm"),
                    model.AlarmSetting_CF3, Res2Str("sec"),
                    0x12f, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[0x67] == 0));
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("condenser_fan4_alarm"),
                    model.AlarmSetting_CF4, Res2Str("sec"),
                    0x130, 1d, Range2Str("1~250", Res2Str("sec")), 1.0, 250d, true, 0, Res2Str("unused"), (controller.recent_data[0x68] == 0));
        }

        /// <summary>
        /// Water flow alarm at 0x131, byte 105, with its title taken from the sender.
        /// </summary>
        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    Res2Str("sec"),
                    0x131, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                Res2Str("supercooling_alarm"), 
                model.AlarmSetting_Overcooling, Res2Str("sec"),
                0x132, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[106] == 0));
        }

        /// <summary>
        /// The LP unstable alarm counts occurrences, 1 to 20, rather than seconds; address 0x133,
        /// byte 107.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("lp_unstable_alarm"),
                    model.AlarmSetting_LPUnstable, Res2Str("count"),
                    0x133, 1d, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

        /// <summary>
        /// HP alarm pressure at 0x186 with scale 10d. Its unused value is -11 instead of 0, which
        /// is the -1.0 bar minimum times 10, minus 1. The check on byte 0xbe compares against the
        /// same -11.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("hp_alarm"),
                    model.AlarmSetting_HP, "bar",
                    0x186, 10d, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), (controller.recent_data[0xbe] == -11));
        }

        /// <summary>
        /// DP alarm pressure at 0x134, byte 0x6c. Here 0 fits the sentinel rule because the range
        /// starts at 0.1, and 0.1 × 10 − 1 = 0.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("dp_alarm"), 
                    model.AlarmSetting_DPSet, "bar",
                    0x134, 10d, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), (controller.recent_data[0x6c] == 0));
        }

        /// <summary>
        /// DP alarm delay at 0x135 goes through ParameterSetupControllerValue with no unused
        /// option; 1 to 600 s.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(
                Res2Str("dp_alarm_time"), 
                model.AlarmSetting_DP, Res2Str("sec"),
                0x135, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// MP alarm pressure at 0x18a, byte 0xc2. The MP alarm time follows at 0x18b.
        /// </summary>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("mp_alarm"),
                    model.AlarmSetting_MP, "bar",
                    0x18a, 10d, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), (controller.recent_data[0xc2] == 0));
        }

        private void btnSetupWarnMPTime_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(
                Res2Str("mp_alarm_time"),
                model.AlarmSetting_MPTime, Res2Str("sec"),
                0x18b, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// High temperature alarm at 0x136. The unused value -451 is -45.0 × 10 − 1, and the check
        /// on byte 0x6e uses the same number.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_high_temper"),
                    model.AlarmSetting_HighTemp, "℃",
                    0x136, 10d, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), (controller.recent_data[0x6e] == -451));
        }

        /// <summary>
        /// Low temperature alarm at 0x137, byte 0x6f, with the same -451 unused value as the high
        /// alarm.
        /// </summary>
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    Res2Str("alarm_low_temper"),
                    model.AlarmSetting_LowTemp, "℃",
                    0x137, 10d, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), (controller.recent_data[0x6f] == -451));
        }

        /// <summary>
        /// Here -1 is passed as the unused value, and the "already unused" check compares byte
        /// 0xc5 with the same -1.
        /// </summary>
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e) {
            // This follows the same sentinel rule as the other alarms, a minimum of 0 times 10,
            // minus 1. The range text is a literal rather than built with Range2Str.
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    "℃",
                    0x18d, 10d, "0~150.0℃", 0, 150, true, -1, Res2Str("unused"), (controller.recent_data[0xc5] == -1));
        }

        /// <summary>
        /// Oil high temperature deviation at 0x18e, 0.1 to 20.0 ℃, with no unused option.
        /// </summary>
        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(
                    sender,
                    "℃",
                    0x18e, 10d, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        /// <summary>
        /// Supercooling alarm at 0x190, byte 0xc8. The unused value -501 is the -50.0 minimum times
        /// 10, minus 1.
        /// </summary>
        private void btnSetupWarnSupercooling_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    "℃",
                    0x190, 10d, "-50.0~50.0℃", -50, 50, true, -501, Res2Str("unused"), (controller.recent_data[0xc8] == -501));
        }

        /// <summary>
        /// The sensor enables share one list: 0 unused, 1 used. LP, HP and OP use 0x138 to 0x13a
        /// with bytes 0x70 to 0x72; discharge, control and MP follow at 0x13b, 0x13c and 0x13e, oil
        /// at 0x13d, and supercooling at 0x13f.
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x70], 0x138, true, items);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x71], 0x139, true, items);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x72], 0x13a, true, items);
        }

        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[118], 0x13e, true, items);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x74], 0x13c, true, items);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x73], 0x13b, true, items);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x75], 0x13d, true, items);
        }

        private void btnSetupSupercoolingSensor_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x77], 0x13f, true, items);
        }

        /// <summary>
        /// The sensor calibration offsets at 0x140 to 0x147 all allow -9.9 to 9.9, in bar or ℃, and
        /// have no unused value.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(Res2Str("lp_cal"),
                                          model.SensorCal_LP, "bar",
                                          0x140, 10d, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(Res2Str("hp_cal"),
                                          model.SensorCal_HP, "bar",
                                          0x141, 10d, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(Res2Str("op_cal"),
                                          model.SensorCal_OP, "bar",
                                          0x142, 10d, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(Res2Str("mp_cal"),
                                          model.SensorCal_MP, "bar",
                                          0x146, 10d, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// The temperature offsets take their titles from the clicked element: control at 0x144,
        /// discharge at 0x143, oil at 0x145, supercooling at 0x147.
        /// </summary>
        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃",
                                          0x144, 10d, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃",
                                          0x143, 10d, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x145, 10d, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSupercoolingTempCal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x147, 10d, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Compressor stop temperature at 0x11a, 0.1 to 150.0 ℃.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃",
                                          0x11a, 10d, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        /// <summary>
        /// Injection output mode at 0x11d, byte 0x55: 0 unused, 1 time-based, 2 temperature-based.
        /// Its temperature, stop deviation and delay follow at 0x11b, 0x11c and 0x11e.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));

            SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[0x55], 0x11d, true, items);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃",
                                          0x11b, 10d, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x11c, 10d, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          Res2Str("sec"), 
                                          0x11e, 1d, Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Analog outputs AO1 and AO2, at 0x176 and 0x177 with bytes 0xae and 0xaf, each select
        /// control temperature, LP or HP as their source.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("AO1", controller.recent_data[0xae], 0x176, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("AO2", controller.recent_data[0xaf], 0x177, true, items);
        }

        /// <summary>
        /// Temperature and pressure limits: temperature upper 0x17e and lower 0x17f over -50.0 to
        /// 100.0 ℃, and pressure lower 0x180 and upper 0x181 over -1.0 to 50.0 bar.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃",
                                          0x17e, 10d, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃",
                                          0x17f, 10d, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "bar",
                                          0x181, 10d, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "bar",
                                          0x180, 10d, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /// <summary>
        /// Defrost type at 0x148, byte 0x80: unused, heater, natural or hot gas.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[0x80], 0x148, true, items);
        }

        /// <summary>
        /// Defrost start trigger at 0x149, byte 0x81, one of four codes.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            items.Add(2, Res2Str("cycle_count"));
            items.Add(3, Res2Str("comp_run_time"));

            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[0x81], 0x149, true, items);
        }

        /// <summary>
        /// Defrost cycle in hours at 0x14a, 1 to 24.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          Res2Str("hours"), 
                                          0x14a, 1d, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        /// <summary>
        /// Defrost duration at 0x14b, 1 to 60 minutes.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          Res2Str("minute"), 
                                          0x14b, 1d, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Hot gas LSV control at 0x188, byte 0xc0.
        /// </summary>
        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[0xc0], 0x188, true, items);
        }

        /// <summary>
        /// Hot gas compressor capacity at 0x189, byte 0xc1: 0 unused, then 50%, 75% and 100%.
        /// </summary>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "50%");
            items.Add(2, "75%");
            items.Add(3, "100%");

            SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[0xc1], 0x189, true, items);
        }

        /// <summary>
        /// Number of defrosts at 0x14c, 1 to 10, matching the ten slots that the schedule window
        /// edits.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          Res2Str("count"), 
                                          0x14c, 1d, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// Opens the defrost schedule as a modal dialog. A new window is created on each click and
        /// stored in the field, so UpdateUI feeds it live data. ShowDialog returns only when the
        /// window closes; the field is then cleared and those updates stop.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e) {
            defrostScheduleWnd = new ScheduleChartWnd();
            // IsUsedSchedule10 is set, in line with the ten hour/minute pairs that UpdateUI sends
            // and SetDefrostTimeForDWController maps.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0; 
            // The chart is told which converter, controller and name it belongs to, and eqpNo is
            // fixed at 0.
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back through ChangeDefrostTime as a raw byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // The owner window comes from the XProtocolManager singleton, so the dialog stays
            // above that window.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Receives a slot edit from the schedule chart and writes it, but only while the
        /// controller is not running. Otherwise it shows a localized error and writes nothing.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer) {
            if (this.controller.IsRunning) {
                MessageBox.Show(Res2Str("cant_change_on_running"),
                                Res2Str("error"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Hand);
                return;
            }

            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Buffer layout: bytes 0–1 hold the converter id, read by BitConverter in platform
            // byte order; byte 2 is the controller id, 3 the equipment number, 4 the slot, 5 the
            // hour and 6 the minute. The buffer therefore needs at least 7 bytes; bytes 4–6 of 03
            // 08 1E request slot 3 at 08:30.
            converter_id = System.BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Passes the decoded values on to the writer below.
            this.SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }
        
        /// <summary>
        /// Writes one defrost slot. The slot number selects an hour address and a minute address,
        /// and the hour is written before the minute.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute) {
            try {
                // Without a controller, nothing is written.
                if (this.controller != null) {
                    ushort hour_address = 0;
                    ushort min_address = 0;

                    // Slot n uses hour address 0x14c + n and minute address 0x156 + n. For
                    // example, slot 3 gives 0x14f and 0x159, and slot 10 gives 0x156 and 0x160, so
                    // the last hour address sits just before the first minute address.
                    switch (count) {
                        case 1:
                            hour_address = 0x14d;
                            min_address = 0x157;
                            break;
                        case 2:
                            hour_address = 0x14e;
                            min_address = 0x158;
                            break;
                        case 3:
                            hour_address = 0x14f;
                            min_address = 0x159;
                            break;
                        case 4:
                            hour_address = 0x150;
                            min_address = 0x15a;
                            break;
                        case 5:
                            hour_address = 0x151;
                            min_address = 0x15b;
                            break;
                        case 6:
                            hour_address = 0x152;
                            min_address = 0x15c;
                            break;
                        case 7:
                            hour_address = 0x153;
                            min_address = 0x15d;
                            break;
                        case 8:
                            hour_address = 0x154;
                            min_address = 0x15e;
                            break;
                        case 9:
                            hour_address = 0x155;
                            min_address = 0x15f;
                            break;
                        case 10:
                            hour_address = 0x156;
                            min_address = 0x160;
                            break;
                    }

                    // The log text is built from the localized format string, with slot, hour and
                    // minute as arguments 0, 1 and 2.
                    string log_string = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The hour write carries no log text; only the minute write, which completes
                    // the pair, is logged.
                    SetValueForController(hour_address, hour);
                    SetValueForController(min_address, minute, log_string);
                }

            }catch (Exception e ) {
                // Any exception inside the try block is logged with its message and stack trace
                // and is not rethrown, so the chart's callback returns normally.
                Util.Logging.PrintLog("DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Delay after air blow at 0x161, byte 153. Its title is the model's DI1 name plus the
        /// localized word for delay; 1 to 360 minutes, or unused.
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    String.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")),
                    model.DefrostDelay_Airblow, Res2Str("minute"),
                    0x161, 1d, Range2Str("1~360", Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[153] == 0));
        }

        /// <summary>
        /// Delay after cooling at 0x162, byte 154, 1 to 360 minutes.
        /// </summary>
        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    Res2Str("minute"),
                    0x162, 1d, Range2Str("1~360", Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[154] == 0));
        }

        /// <summary>
        /// Delay after high temperature at 0x163, byte 155, up to 240 minutes.
        /// </summary>
        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    Res2Str("minute"),
                    0x163, 1d, Range2Str("1~240", Res2Str("minute")), 1, 240, true, 0, Res2Str("unused"), (controller.recent_data[155] == 0));
        }

        /// <summary>
        /// Oil fan temperature and deviation at 0x164 and 0x165, and OBCT temperature and deviation
        /// at 0x166 and 0x167. The points share -45.0 to 100.0 ℃, and the deviations share 0.1 to
        /// 9.9 ℃.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x164, 10d, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x165, 10d, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x166, 10d, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "℃", 
                                          0x167, 10d, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        #endregion

        /// <summary>
        /// Resets the view by reinitialising the model.
        /// </summary>
        public override void InitializeUI() {
            model.Init();
        }
        /// <summary>
        /// LP sensor alarm at 0x191, byte 0xc9. Like the HP alarm, it uses -11, the -1.0 bar
        /// minimum times 10 minus 1, as its unused value.
        /// </summary>
        private void btnSetuLPSensorAlram_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(
                    sender,
                    "bar",
                    0x191, 10d, Range2Str("-1.0~10.0", "bar"), -1, 10, true, -11, Res2Str("unused"), (controller.recent_data[0xc9] == -11));
        }

        /// <summary>
        /// LP sensor sensing time at 0x192, 1 to 600 s.
        /// </summary>
        private void btnSetupLPSensorSensingTime_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          Res2Str("sec"),
                                          0x192, 1d, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// LP deviation at 0x193, 0.1 to 5.0 bar.
        /// </summary>
        private void btnSetupLPDev_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "bar",
                                          0x193, 10d, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        /// <summary>
        /// MP/LP selection at 0x194, byte 0xCC: 0 MP, 1 LP.
        /// </summary>
        private void btnSetupMPLP_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("mp"));
            items.Add(1, Res2Str("lp"));

            SetupControllerListValue(sender, controller.recent_data[0xCC], 0x194, true, items);
        }

        /// <summary>
        /// AO1 and AO2 output calibrations at 0x17a and 0x17b, in whole percent from -10 to 10 with
        /// scale 1d.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "%",
                                          0x17a, 1d, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender,
                                          "%",
                                          0x17b, 1d, Range2Str("-10~10", "%"), -10, 10);
        }
    }
}
