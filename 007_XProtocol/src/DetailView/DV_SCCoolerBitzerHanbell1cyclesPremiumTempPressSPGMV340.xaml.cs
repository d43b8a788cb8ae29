/*
 * Shows a live detail screen for one refrigeration controller and lets the user change its stored
 * settings. Each incoming data frame goes through UpdateUI. It first hands the bytes to the shared
 * model, then switches the equipment animations and, while it is open, refreshes the defrost
 * schedule chart. Each setup button reads the controller's current raw value from
 * controller.recent_data, builds a range text, numeric limits and any special list entries, and
 * passes them with a write address to an inherited setup helper. Many handlers branch on
 * model.ControlType or model.Screw, so their ranges and choices follow the model's current state.
 * Schedule edits come back from the chart as a byte buffer and are written as an hour setting
 * followed by a minute setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Facilities;
using Common;
using Util;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV340.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV340 : BaseDetailView
    {
        /// <summary>
        /// Signature that ShowUI uses to queue a call to itself on the element's dispatcher when it
        /// is called from another thread.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        /// <summary>
        /// Shared with the XAML bindings, because Init takes it from the resource dictionary
        /// instead of creating it. Nearly every handler and UpdateUI read it, so Init must have run
        /// before any of them.
        /// </summary>
        DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model model;

        /// <summary>
        /// The schedule window that is open right now, or null. btnSetupDefrostSchedule_Click sets
        /// it just before the modal ShowDialog and clears it when the dialog returns, so UpdateUI
        /// feeds the chart only while the window is on screen.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Builds the view with no controller attached. Init then leaves the model's ControllerName
        /// as it is. Handlers that read controller.recent_data need a controller to be set before
        /// they are clicked.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV340()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for a given controller, whose recent_data the setup buttons read and
        /// whose settings they change.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV340(Controller ctrl)
        {
            InitializeComponent();
            // The controller is assigned before Init, so Init can copy its Name into the model.
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Shows or collapses an element from any thread. On the element's own thread it sets
        /// Visibility at once. From another thread it queues the same call on the element's
        /// dispatcher and returns immediately, so the caller cannot rely on the change having
        /// happened yet.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess())
            {
                // Collapsed rather than Hidden, so a hidden element also gives up its layout
                // space.
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Collapsed;
            }
            else
            {
                // BeginInvoke does not wait. When the queued call runs, it passes the CheckAccess
                // test and takes the first branch.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
            }
        }
        /// <summary>
        /// Connects the code-behind to the model instance declared under the "model" resource key.
        /// The as-cast gives null if that resource has another type, and the next access would then
        /// fail.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model;
            // With no controller attached, ControllerName keeps whatever value the model already
            // holds.
            if (this.controller != null)
                model.ControllerName = this.controller.Name;
        }

        /// <summary>
        /// Refreshes the screen from one raw frame. The model decodes the frame first, so the DO_
        /// output flags read next belong to this same frame. Each animation is then switched to
        /// match. If the schedule window is open, its chart also gets the current time and all ten
        /// defrost step times.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Must come before the UpdateAnimation calls; otherwise they would use the output
            // flags of the previous frame.
            model.Update(data);

            // Each animation name is switched on or off by one decoded output flag, or by an OR of
            // several flags below.
            UpdateAnimation(ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
            // Compressor and pipe run together while any of the three compressor outputs is on.
            // For example, DO_CMain false, DO_CY true and DO_CD false still starts both.
            UpdateAnimation(ani, "Compressor", (model.DO_CMain || model.DO_CY || model.DO_CD));
            UpdateAnimation(ani, "Pipe", (model.DO_CMain || model.DO_CY || model.DO_CD));
            // The condenser animation runs while any of the four condenser fan outputs is on.
            UpdateAnimation(ani, "Condensor", (model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4));
            
            // Non-null only while the modal schedule window is open. It is set and cleared in
            // btnSetupDefrostSchedule_Click.
            if (defrostScheduleWnd != null)
            {
                // The clock values come straight from frame bytes 4 and 6 rather than through the
                // model.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);
                // Steps 1 to 10 are sent with their hour and minute cast to byte. Every step gets
                // the same frame byte 266, widened to ushort, as its last argument.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostCount_Step1Hour, (byte)model.DefrostCount_Step1Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostCount_Step2Hour, (byte)model.DefrostCount_Step2Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostCount_Step3Hour, (byte)model.DefrostCount_Step3Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostCount_Step4Hour, (byte)model.DefrostCount_Step4Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostCount_Step5Hour, (byte)model.DefrostCount_Step5Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostCount_Step6Hour, (byte)model.DefrostCount_Step6Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostCount_Step7Hour, (byte)model.DefrostCount_Step7Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostCount_Step8Hour, (byte)model.DefrostCount_Step8Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostCount_Step9Hour, (byte)model.DefrostCount_Step9Min, (ushort)data[266]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostCount_Step10Hour, (byte)model.DefrostCount_Step10Min, (ushort)data[266]);
            }
        }

        /// <summary>
        /// Without a controller there is no recent_data to read, so the click ends at a localized
        /// error box.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The message and title come from resource keys through Res2Str, so they follow the
            // chosen language.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Power and forced defrost both use address 244 together with its current value
            // recent_data[44]. Throughout this view, a write address is paired with recent_data at
            // that address minus 200 (244 with 44, 263 with 63, 396 with 196). Keep the two in
            // step when adding a button.
            SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Same controller check as the power button, then the defrost helper.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Differs from the power click only in the helper called and its last argument, 2
            // instead of 1.
            SetupChangeDefrostValue((ushort)244, (ushort)controller.recent_data[44], 2);
        }

        #region SetupButton_EventHandler
        #region Group 'Main Group'      -------------------------------------------------------------------------------------------

        /// <summary>
        /// Sets the 50% run threshold. Its lower limit is 0.1 above the LP setting (or above the
        /// set temperature in temperature mode), and its upper limit is the 75% stop value. The
        /// threshold buttons together keep LP or Temp &lt; 50Run ≤ 75Stop &lt; 75Run ≤ 100Stop &lt;
        /// 100Run. TEMP_PRESS uses the pressure branch, and any other control type does nothing.
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            string range;
            // TEMP_PRESS is grouped with PRESSURE here, so its limits are in bar and tied to
            // Setting_LP.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // Example: LP 1.0 and 75% stop 2.5 give the range text 1.1~2.5 bar, and the same
                // two numbers are passed as the limits. The text and the numeric limits are built
                // from the same expressions, so change both together.
                range = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_LP + 0.1, model.Setting_75_50_Stop), "bar");
                // The 10 passed with address 258 goes with settings that have one decimal.
                // Whole-number settings in seconds, minutes or counts pass 1 instead.
                SetupControllerValue(Res2Str("fifty_percent_run"), string.Format("{0:F1}bar", model.Setting_50_10_Run), "bar",
                    (ushort)258, 10, range, (model.Setting_LP + 0.1), model.Setting_75_50_Stop);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                // In temperature mode the lower limit follows Setting_Temp instead of Setting_LP,
                // and the unit is ℃.
                range = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_Temp + 0.1), model.Setting_75_50_Stop), "℃");
                SetupControllerValue(Res2Str("fifty_percent_run"), string.Format("{0:F1}bar", model.Setting_50_10_Run), "℃",
                    (ushort)258, 10, range, (model.Setting_Temp + 0.1), model.Setting_75_50_Stop);
            }
        }

        /// <summary>
        /// Sets the 75% stop threshold, from the 50% run value up to 0.1 below the 75% run value.
        /// For example, 50% run 1.5 and 75% run 3.0 give 1.5~2.9.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            string range;
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                    model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // The lower limit is inclusive of the 50% run value, which lets the two settings
                // be equal.
                range = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1)), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), string.Format("{0:F1}bar", model.Setting_75_50_Stop), "bar",
                (ushort)259, 10, range, model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1));
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                range = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1)), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), string.Format("{0:F1}bar", model.Setting_75_50_Stop), "℃",
                  (ushort)259, 10, range, model.Setting_50_10_Run, (model.Setting_75_50_Run - 0.1));
            }
        }

        /// <summary>
        /// Sets the 75% run threshold, from 0.1 above the 75% stop value up to the 100% stop value.
        /// For example, 75% stop 2.9 and 100% stop 3.5 give 3.0~3.5.
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            string range;
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                    model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // The 0.1 step keeps 75% run strictly above 75% stop.
                range = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), string.Format("{0:F1}bar", model.Setting_75_50_Run), "bar",
                (ushort)260, 10, range, (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                range = Range2Str(string.Format("{0:F1}~{1:F1}", (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop), "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), string.Format("{0:F1}bar", model.Setting_75_50_Run), "℃",
                (ushort)260, 10, range, (model.Setting_75_50_Stop + 0.1), model.Setting_100_Stop);
            }
        }

        /// <summary>
        /// Sets the 100% stop threshold, from the 75% run value up to 0.1 below the 100% run value.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            string range;
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                    model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // For example, 75% run 3.0 and 100% run 4.0 give 3.0~3.9.
                range = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, (model.Setting_100_Run - 0.1)), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), string.Format("{0:F1}bar", model.Setting_100_Stop), "bar",
                (ushort)261, 10, range, model.Setting_75_50_Run, (model.Setting_100_Run - 0.1));
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                range = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, (model.Setting_100_Run - 0.1)), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), string.Format("{0:F1}bar", model.Setting_100_Stop), "℃",
                (ushort)261, 10, range, model.Setting_75_50_Run, (model.Setting_100_Run - 0.1));
            }
        }

        /// <summary>
        /// 100% run is the top of the chain. It has only a lower link, 0.1 above the 100% stop
        /// value. Its top is a fixed 15.0 in the pressure modes and 100.0 in temperature mode.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            string range;
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                   model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // For example, 100% stop 3.9 in pressure mode gives 4.0~15.0 bar.
                range = Range2Str(string.Format("{0:F1}~15.0", (model.Setting_100_Stop + 0.1)), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), string.Format("{0:F1}bar", model.Setting_100_Run), "bar",
                (ushort)262, 10, range, (model.Setting_100_Stop + 0.1), 15.0);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                // The fixed top here is 100.0 ℃ instead of the 15.0 bar used for pressure.
                range = Range2Str(string.Format("{0:F1}~100.0", (model.Setting_100_Stop + 0.1)), "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), string.Format("{0:F1}bar", model.Setting_100_Run), "℃",
                (ushort)262, 10, range, (model.Setting_100_Stop + 0.1), 100.0);
            }
        }

        /// <summary>
        /// The set temperature is tied to the thresholds only in temperature mode, where it runs
        /// from −45.0 up to 0.1 below the 50% run value. TEMP_PRESS gets a fixed −45.0~100.0, and
        /// pressure mode does nothing on click.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                // For example, 50% run 5.0 gives the range −45.0~4.9 ℃.
                string range = Range2Str(string.Format("-45.0~{0:F1}", (model.Setting_50_10_Run - 0.1)), "℃");
                SetupControllerValue(Res2Str("set_temp"), string.Format("{0:F1}℃", model.Setting_Temp), "℃", (ushort)255, 10, range, -45.0, (model.Setting_50_10_Run - 0.1));
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
                SetupControllerValue(Res2Str("set_temp"), string.Format("{0:F1}℃", model.Setting_Temp), "℃", (ushort)255, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }

        /// <summary>
        /// The range is fixed and does not depend on the control type.
        /// </summary>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), string.Format("{0:F1}℃", model.Setting_TempDev), "℃", (ushort)256, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// The LP setting is offered only in pressure or TEMP_PRESS mode. Its top is 0.1 below the
        /// 50% run value, so 50% run 1.5 gives −1.0~1.4 bar.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE ||
                    model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                string range = Range2Str(string.Format("-1.0~{0:F1}", (model.Setting_50_10_Run - 0.1)), "bar");
                SetupControllerValue(Res2Str("lp_set"), string.Format("{0:F1}bar", model.Setting_LP), "bar", (ushort)257, 10, range, -1.0, (model.Setting_50_10_Run - 0.1));
            }
        }

        /// <summary>
        /// Sets the outage recovery delay, 1~250 seconds, plus an extra raw value 0 shown under the
        /// "unused" label. The last argument is true when the controller currently holds 0 at
        /// recent_data[48]. The delay and alarm buttons below repeat this pattern with their own
        /// address, limits and special value.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // The stored delay is a whole number of seconds, so the scale argument is 1.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamSetting_OutageRecovery, Res2Str("sec"), (ushort)248, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamSetting_StopDelay, Res2Str("sec"), (ushort)249, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// Same pattern as the other second delays, at address 250 paired with recent_data[50].
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), model.ParamSetting_CompDelay, Res2Str("sec"), (ushort)250, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// The compressor restart delay allows up to 600 seconds, more than the 250 used by its
        /// neighbours.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), model.ParamSetting_CompRestart, Res2Str("sec"), (ushort)251, 1,
                 Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /// <summary>
        /// Same pattern at address 252, paired with recent_data[52].
        /// </summary>
        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), model.ParamSetting_CFDelay, Res2Str("sec"), (ushort)252, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// Sets the ECO output. It offers 1~60 minutes plus three fixed entries: 0 under the
        /// "unused" label, and −1 and −2 for two load percentages. The two branches differ only in
        /// the label for −1: 50% for a HANBELL screw and 75% otherwise. The raw current value
        /// recent_data[54] is passed as read.
        /// </summary>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            string lb;
            // Only HANBELL is checked, so every other screw model falls into the else branch.
            if (model.Screw == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.SCREW_MODEL.HANBELL)
            {
                // The negative keys stay clear of the 1~60 minute range, so list choices and
                // minute values never share a raw number.
                ListValueItems lvi = new ListValueItems();
                lvi.Add(0, Res2Str("unused"));
                lvi.Add(-1, "50%");
                lvi.Add(-2, "100%");
                lb = Range2Str("1~60", Res2Str("minute"));
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), (ushort)254, 1,
                    lb, 1, 60, true,
                    lvi, controller.recent_data[54]);
            }
            else
            {
                ListValueItems lvi = new ListValueItems();
                lvi.Add(0, Res2Str("unused"));
                lvi.Add(-1, "75%");
                lvi.Add(-2, "100%");
                lb = Range2Str("1~60", Res2Str("minute"));
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), (ushort)254, 1,
                    lb, 1, 60, true,
                    lvi, controller.recent_data[54]);
            }
        }

        /// <summary>
        /// Sets DI6 to 0 for OFS or 1 for MPV. The stored value, read back from recent_data[196],
        /// also picks the title of the oil flow alarm button.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "OFS");
            lvi.Add(1, "MPV");
            SetupControllerListValue("DI6", controller.recent_data[196], (ushort)396, true, lvi);
        }
        #endregion Group 'Main Group'      -------------------------------------------------------------------------------------------

        #region Group 'Function Group' -------------------------------------------------------------------------------------------

        /// <summary>
        /// Stores 0, 1 or 2 at address 263. The threshold, temperature, LP and stop type buttons
        /// branch on model.ControlType rather than on this raw value.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("pressure"));
            lvi.Add(1, Res2Str("temper"));
            lvi.Add(2, Res2Str("temper_pressure"));
            // The current choice is read from recent_data[63], following the minus-200 pairing.
            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[63],
                (ushort)263, true, lvi);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblowing"), controller.recent_data[64],
                (ushort)264, true, lvi);
        }

        /// <summary>
        /// Sets the number of condenser fan steps, 0 for "unused" or 1 to 4, which matches the four
        /// condenser fan outputs animated in UpdateUI.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("step3"));
            lvi.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("condenser_fan_step"), controller.recent_data[65],
                (ushort)265, true, lvi);
        }

        /// <summary>
        /// Sets how the condenser fans switch, with two choices stored as 0 or 1 at 266.
        /// </summary>
        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift"), controller.recent_data[66],
                (ushort)266, true, lvi);
        }

        /// <summary>
        /// Sets the condenser fan pressure, in bar with one decimal. It has no "unused" entry.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp"), model.OS_CFHP, "bar", (ushort)267, 10, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), model.OS_CFHPDev, "bar", (ushort)268, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        /// <summary>
        /// Unlike the other list settings, the LP source goes to XProtocolManager directly so that
        /// onPreSetup can be passed in as a callback.
        /// </summary>
        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("pressure_sensor"));
            lvi.Add(1, Res2Str("record"));
            // The last argument hands over onPreSetup, which clears the MP sensor setting when
            // "record" is chosen.
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("lp"), controller.recent_data[69],
                (ushort)269, lvi, true, onPreSetup);
        }

        /// <summary>
        /// Keeps two settings from both being 1: the LP source set to "record" (address 269) and
        /// the MP sensor in use (address 318). Choosing 1 for either one writes 0 to the other.
        /// Events from other controllers are ignored.
        /// </summary>
        private void onPreSetup(object sender, ControllerSetupArgs e)
        {
            // Compares sender by reference with this view's controller.
            if (controller == sender)
            {
                // Example: choosing "record" (1) for LP sends 0 to address 318. Choosing "pressure
                // sensor" (0) writes nothing else.
                if (e.Address == 269 && e.Value == 1)
                    this.SetValueForController((ushort)318, 0);
                else if (e.Address == 318 && e.Value == 1)
                    this.SetValueForController((ushort)269, 0);
            }
        }
        /// <summary>
        /// Sets the HP source, pressure sensor or record. Unlike LP, it has no linked reset.
        /// </summary>
        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("pressure_sensor"));
            lvi.Add(1, Res2Str("record"));
            SetupControllerListValue(Res2Str("hp"), controller.recent_data[70],
                (ushort)270, true, lvi);
        }

        /// <summary>
        /// Selects unit cooler (0) or chiller (1), stored at 271.
        /// </summary>
        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unit_cooler"));
            lvi.Add(1, Res2Str("chiller"));
            SetupControllerListValue(Res2Str("product_select"), controller.recent_data[71],
                (ushort)271, true, lvi);
        }

        /// <summary>
        /// Stores 0 to 3 at 272. The ECO and hot gas buttons only check model.Screw against
        /// HANBELL, and both branches of each write the same raw values.
        /// </summary>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "CSH");
            lvi.Add(1, "HS64");
            lvi.Add(2, "HS74");
            lvi.Add(3, Res2Str("hanbell"));
            SetupControllerListValue(Res2Str("screw_model"), controller.recent_data[72],
                (ushort)272, true, lvi);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("yd_type"));
            lvi.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(Res2Str("comp_run_type"), controller.recent_data[73],
                (ushort)273, true, lvi);
        }

        /// <summary>
        /// The Y-D switching time has one decimal, so it passes 10 with 0.1~30 seconds. Raw 0 is
        /// again the "unused" choice.
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~30.0", Res2Str("sec")); ;
            string rb_except = Res2Str("unused");
            // The current-value test reads recent_data[74], paired with address 274.
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), model.CompControl_YDSwitch, Res2Str("sec"), (ushort)274, 10,
                 lb, 0.1, 30, true, 0, rb_except, controller.recent_data[74] == 0);
        }

        /// <summary>
        /// Two step run patterns, stored as 0 or 1 at 275.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("step1_2"));
            lvi.Add(1, Res2Str("step3_2"));
            SetupControllerListValue(Res2Str("step_run"), controller.recent_data[75],
                (ushort)275, true, lvi);
        }

        /// <summary>
        /// The 50% run time is in minutes, 1~240. It is separate from the 50% run threshold at
        /// address 258.
        /// </summary>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~240", Res2Str("minute")); ;
            string rb_except = Res2Str("unused");
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), model.CompControl_50Run, Res2Str("minute"), (ushort)276, 1,
                lb, 1, 240, true, 0, rb_except, controller.recent_data[76] == 0);
        }

        /// <summary>
        /// Start time, 1~250 seconds, with raw 0 as "unused".
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), model.CompControl_StartTime, Res2Str("sec"), (ushort)277, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), model.CompControl_Step1Delay, Res2Str("sec"), (ushort)278, 1,
                 Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        /// <summary>
        /// The step 2 to 4 delays allow up to 600 seconds, while the step 1 delay allows 250.
        /// </summary>
        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), model.CompControl_Step2Delay, Res2Str("sec"), (ushort)279, 1,
                  lb, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), model.CompControl_Step3Delay, Res2Str("sec"), (ushort)280, 1,
                  lb, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), model.CompControl_Step4Delay, Res2Str("sec"), (ushort)281, 1,
                  lb, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        /// <summary>
        /// Address 391 sits outside the 2xx block but still pairs with recent_data[191].
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~360", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), model.CompControl_StopAndStartOut, Res2Str("sec"), (ushort)391, 1,
                  lb, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        /// <summary>
        /// A plain used/unused switch, stored as 0 or 1 at 253.
        /// </summary>
        private void btnSetupLSVOutAtStart_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("lsv_out_at_start"), controller.recent_data[53],
                (ushort)253, true, lvi);
        }

        /// <summary>
        /// The stop type stores 0 to 2 at 399 in every mode. Only the labels for 1 and 2 change:
        /// they name temperature in temperature mode and pressure otherwise, which includes
        /// TEMP_PRESS.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi;
            // This check matches TEMPERATURE only, so TEMP_PRESS gets the pressure labels.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                lvi = new ListValueItems();
                lvi.Add(0, Res2Str("time"));
                lvi.Add(1, Res2Str("temper"));
                lvi.Add(2, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199],
                    (ushort)399, true, lvi);
            }
            else
            {
                lvi = new ListValueItems();
                lvi.Add(0, Res2Str("time"));
                lvi.Add(1, Res2Str("pressure"));
                lvi.Add(2, Res2Str("time_press"));
                SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[199],
                    (ushort)399, true, lvi);
            }
        }
        #endregion Group 'Function Group' -------------------------------------------------------------------------------------------

        #region Group 'Warning Group Setting 1'    -------------------------------------------------------------------------------------------

        /// <summary>
        /// The title comes from model.ETC_DI1_Name, so it follows whatever name the model holds for
        /// that input.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            // The value shown is taken from the model, while the "unused" test reads raw
            // recent_data[89].
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), (ushort)289, 1,
                  Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), model.AlarmSetting_Comp, Res2Str("sec"), (ushort)290, 1,
                  lb, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), model.AlarmSetting_LPIn, Res2Str("sec"), (ushort)291, 1,
                  lb, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), model.AlarmSetting_HPIn, Res2Str("sec"), (ushort)292, 1,
                  lb, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[92] == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), model.AlarmSetting_INT, Res2Str("sec"), (ushort)293, 1,
                  lb, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[93] == 0);
        }

        /// <summary>
        /// The title follows the DI6 setting. Raw 0 at recent_data[196] (OFS) shows the oil flow
        /// alarm label, and any other value shows "MPV". The address and limits are the same either
        /// way.
        /// </summary>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));

            // The raw DI6 value is read directly, not through the model.
            if (controller.recent_data[196] == 0)
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), model.AlarmSetting_OFSMPV, Res2Str("sec"), (ushort)294, 1,
                      lb, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
            }
            else
            {
                // "MPV" is a literal string, not a resource key, so it is not translated.
                SetupControllerValue_SingleMatchedValue("MPV", model.AlarmSetting_OFSMPV, Res2Str("sec"), (ushort)294, 1,
                      lb, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
            }
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), model.AlarmSetting_OLS, Res2Str("sec"), (ushort)295, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[95] == 0);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), model.AlarmSetting_ODS, Res2Str("sec"), (ushort)296, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[96] == 0);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), model.AlarmSetting_OilFan, Res2Str("sec"), (ushort)297, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[97] == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), model.AlarmSetting_RP, Res2Str("sec"), (ushort)298, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[98] == 0);
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), model.AlarmSetting_Defrost, Res2Str("sec"), (ushort)299, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[99] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.AlarmSetting_Remote, Res2Str("sec"), (ushort)300, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[100] == 0);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), model.AlarmSetting_CF1, Res2Str("sec"), (ushort)301, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[101] == 0);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), model.AlarmSetting_CF2, Res2Str("sec"), (ushort)302, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[102] == 0);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), model.AlarmSetting_CF3, Res2Str("sec"), (ushort)303, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[103] == 0);
        }

        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), model.AlarmSetting_CF4, Res2Str("sec"), (ushort)304, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[104] == 0);
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), model.AlarmSetting_WaterFlow, Res2Str("sec"), (ushort)305, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[105] == 0);
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), model.AlarmSetting_Overcooling, Res2Str("sec"), (ushort)306, 1,
                lb, 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[106] == 0);
        }

        /// <summary>
        /// This alarm is counted in occurrences, 1~20, not in seconds.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~20", Res2Str("count"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), model.AlarmSetting_LPUnstable, Res2Str("count"), (ushort)307, 1,
                lb, 1, 20, true, 0, Res2Str("unused"),
                controller.recent_data[107] == 0);
        }

        /// <summary>
        /// The HP alarm has no "unused" choice and reaches down to −1.1 bar.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            string sb = Range2Str("-1.1~50.0", "bar");
            ParameterSetupControllerValue(Res2Str("hp_alarm"), model.AlarmSetting_HP, "bar", (ushort)390, 10, sb, -1.1, 50.0);
        }

        /// <summary>
        /// The DP alarm value is in bar with one decimal, 0.1~10, with raw 0 as "unused". Its delay
        /// is a separate setting at address 309.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~10.0", "bar");
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), model.AlarmSetting_DPSet, "bar", (ushort)308, 10,
                lb, 0.1, 10, true, 0, Res2Str("unused"),
                controller.recent_data[108] == 0);
        }

        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), model.AlarmSetting_DP, Res2Str("sec"),
                (ushort)309, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// The MP alarm pressure and its delay at 394 and 395 have no "unused" choice.
        /// </summary>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            string sb = Range2Str("0.0~10.0", "bar");
            ParameterSetupControllerValue(Res2Str("mp"), model.AlarmSetting_MPSet, "bar", (ushort)394, 10, sb, 0.0, 10.0);
        }

        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_alarm"), model.AlarmSetting_MP, Res2Str("sec"),
                (ushort)395, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// The high and low temperature alarms use raw −451 instead of 0 as their "unused" value,
        /// and compare recent_data against −451.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("-45.0~100.0", "℃");
            // Address 310 pairs with recent_data[110] for the "unused" test.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetting_HighTemp, "℃", (ushort)310, 10,
                  lb, -50, 100, true, -451, Res2Str("unused"), controller.recent_data[110] == -451);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("-45.0~100.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetting_LowTemp, "℃", (ushort)311, 10,
                  lb, -50, 100, true, -451, Res2Str("unused"), controller.recent_data[111] == -451);
        }

        /// <summary>
        /// Oil high temperature uses −1 as its "unused" value. Its range text is a literal rather
        /// than built with Range2Str.
        /// </summary>
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // sender is passed in place of a title string here and in the handlers below that do
            // the same.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)397, 10,
                "0~150.0℃", 0, 150, true, -1, Res2Str("unused"), controller.recent_data[197] == -1);
        }

        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~20.0", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)398, 10,
                lb, 0.1, 20.0);
        }

        /// <summary>
        /// The supercooling alarm uses −501 as its "unused" value, compared with recent_data[200].
        /// </summary>
        private void btnSetupWarnSupercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)400, 10,
                  "-50.0~50.0℃", -50, 50, true, -501, Res2Str("unused"), controller.recent_data[200] == -501);
        }

        /// <summary>
        /// Each sensor use switch stores 0 or 1 at one of addresses 312 to 319 and is read back
        /// from 112 to 119. The MP switch at 318 is also cleared by onPreSetup when the LP source
        /// is set to "record".
        /// </summary>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[112], (ushort)312, true, lvi);
        }

        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[113], (ushort)313, true, lvi);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[114], (ushort)314, true, lvi);
        }

        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[118], (ushort)318, true, lvi);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[116], (ushort)316, true, lvi);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[115], (ushort)315, true, lvi);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[117], (ushort)317, true, lvi);
        }

        private void btnSetupSupercoolingSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[119], (ushort)319, true, lvi);
        }

        /// <summary>
        /// Pressure calibration offsets are in bar, −9.9~9.9 with one decimal. MP's offset is at
        /// 326, after the temperature offsets at 323 to 325.
        /// </summary>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_cal"), model.SensorCal_LP, "bar", (ushort)320, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_cal"), model.SensorCal_HP, "bar", (ushort)321, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("op_cal"), model.SensorCal_OP, "bar", (ushort)322, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_cal"), model.SensorCal_MP, "bar", (ushort)326, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// The temperature offsets have the same range in ℃. Control is at 324 and discharge at
        /// 323, so the address order differs from the order of the buttons.
        /// </summary>
        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)324, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)323, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)325, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupSupercoolingTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)327, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Compressor stop temperature: raw 0 is "unused", otherwise 0.1~150.0 ℃.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)282, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        #endregion Group 'Warning Group Setting 1'    -------------------------------------------------------------------------------------------

        #region Group 'Warning Group Setting 2'    -------------------------------------------------------------------------------------------

        /// <summary>
        /// Injection output mode, 0 to 2, at 285. The injection temperature, deviation and delay
        /// sit at the neighbouring addresses 283, 284 and 286.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("time"));
            lvi.Add(2, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"), controller.recent_data[85],
                (ushort)285, true, lvi);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)283, 10,
                Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)284, 10,
                Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)286, 1,
                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// AO1 and AO2 each pick one of three sources, 0 to 2, stored at 374 and 375.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("control_temper"));
            lvi.Add(1, "LP");
            lvi.Add(2, "HP");
            SetupControllerListValue("AO1", controller.recent_data[174],
                (ushort)374, true, lvi);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("control_temper"));
            lvi.Add(1, "LP");
            lvi.Add(2, "HP");
            SetupControllerListValue("AO2", controller.recent_data[175],
                (ushort)375, true, lvi);
        }

        /// <summary>
        /// Limit pairs: the temperature upper limit is at 382 and the lower at 383, while the
        /// pressure upper limit is at 385 and the lower at 384, in reverse order.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)382, 10,
                 Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)383, 10,
                Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", (ushort)385, 10,
                Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", (ushort)384, 10,
                Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }
        #endregion Group 'Warning Group Setting 2'    -------------------------------------------------------------------------------------------

        #region Group 'Defrost Group Setting Limit'    -------------------------------------------------------------------------------------------

        /// <summary>
        /// Defrost type, 0 to 3, at 328. The defrost run mode follows at 329.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("natural"));
            lvi.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[128],
                (ushort)328, true, lvi);
        }

        /// <summary>
        /// Defrost run mode, also 0 to 3, stored at 329.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("cycle"));
            lvi.Add(1, Res2Str("input"));
            lvi.Add(2, Res2Str("cycle_count"));
            lvi.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[129],
                (ushort)329, true, lvi);
        }

        /// <summary>
        /// The defrost cycle is in whole hours, 1~24, and the defrost time that follows is in whole
        /// minutes, 1~60.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), (ushort)330, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), (ushort)331, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Hot gas LSV control is a used/unused switch at 392.
        /// </summary>
        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("hotgas_lsv_control"), controller.recent_data[192],
                (ushort)392, true, lvi);
        }

        /// <summary>
        /// Both branches store 0 to 3 at 393. HANBELL labels 1 to 3 as 10%, 50% and 100%, and other
        /// screws as 50%, 75% and 100%.
        /// </summary>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi;
            if (model.Screw == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.SCREW_MODEL.HANBELL)
            {
                lvi = new ListValueItems();
                lvi.Add(0, Res2Str("unused"));
                lvi.Add(1, "10%");
                lvi.Add(2, "50%");
                lvi.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193],
                    (ushort)393, true, lvi);
            }
            else
            {
                lvi = new ListValueItems();
                lvi.Add(0, Res2Str("unused"));
                lvi.Add(1, "50%");
                lvi.Add(2, "75%");
                lvi.Add(3, "100%");
                SetupControllerListValue(Res2Str("hotgas_comp"), controller.recent_data[193],
                        (ushort)393, true, lvi);
            }
        }

        /// <summary>
        /// The range 1~10 matches the ten steps the schedule chart is set up for and the ten steps
        /// SetDefrostTimeForDWController maps.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("1~10", Res2Str("count"));
            ParameterSetupControllerValue(sender, Res2Str("count"), (ushort)332, 1, lb, 1, 10);
        }

        /// <summary>
        /// Opens the modal schedule editor for this controller, set up for ten steps. The field is
        /// assigned before ShowDialog so UpdateUI can feed the chart while it is open. It is
        /// cleared afterwards because ShowDialog does not return until the window closes. Each
        /// click creates a new window and a new handler subscription.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created on every click, so nothing carries over from an earlier
            // session.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart come back through ChangeDefrostTime as a byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // WPF keeps an owned window above its owner.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from writing to a window that has closed.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks one schedule edit from the chart and writes it. While the controller reports
        /// that it is running, the edit is refused with an error box.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // The running check comes before any parsing, so a refused edit sends nothing.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                ushort converter_id = 0;
                byte controller_id = 0;
                byte eqpNo = 0;

                byte count = 0;
                byte hour = 0;
                byte minute = 0;

                // Buffer layout: bytes 0–1 hold the converter id in the machine's byte order
                // (BitConverter), 2 the controller id, 3 the equipment number, 4 the step, 5 the
                // hour and 6 the minute. The buffer needs at least 7 bytes.
                converter_id = System.BitConverter.ToUInt16(buffer, 0);
                controller_id = buffer[2];
                eqpNo = buffer[3];

                // For example, bytes 4, 5 and 6 holding 3, 6 and 30 ask for step 3 at 6:30.
                count = buffer[4];
                hour = buffer[5];
                minute = buffer[6];

                SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
            }
        }

        /// <summary>
        /// Writes one defrost step as two settings. Step n (1 to 10) maps to hour address 332 + n
        /// and minute address 342 + n, so step 3 goes to 335 and 345. Exceptions are logged with
        /// their stack trace and not rethrown, so callers see no failure.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // With no controller attached, the method does nothing.
                if (this.controller != null)
                {
                    ushort hourAddress = 0;
                    ushort minuteAddress = 0;
                    // The ten hour addresses 333–342 come right after the defrost count setting at
                    // 332, and the minute addresses 343–352 follow them.
                    switch (count)
                    {
                        case 1: hourAddress = 333; minuteAddress = 343; break;
                        case 2: hourAddress = 334; minuteAddress = 344; break;
                        case 3: hourAddress = 335; minuteAddress = 345; break;
                        case 4: hourAddress = 336; minuteAddress = 346; break;
                        case 5: hourAddress = 337; minuteAddress = 347; break;
                        case 6: hourAddress = 338; minuteAddress = 348; break;
                        case 7: hourAddress = 339; minuteAddress = 349; break;
                        case 8: hourAddress = 340; minuteAddress = 350; break;
                        case 9: hourAddress = 341; minuteAddress = 351; break;
                        case 10: hourAddress = 342; minuteAddress = 352; break;

                    }

                    // The "change_defrost_time" resource is used as a format string, with the
                    // step, hour and minute as {0}, {1} and {2}.
                    string s = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written first. The formatted message goes only with the minute
                    // write that follows.
                    SetValueForController(hourAddress, (double)hour);
                    SetValueForController(minuteAddress, (double)minute, s);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The title joins the DI1 name and the "delay" label with a space. The delay is in
        /// minutes, 1~360, with raw 0 as "unused".
        /// </summary>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string r = Range2Str("1~360", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(string.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("minute"), (ushort)353, 1,
                r, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        /// <summary>
        /// Same minute pattern as the airblow delay, at 354 paired with recent_data[154].
        /// </summary>
        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string r = Range2Str("1~360", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)354, 1,
                r, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        /// <summary>
        /// Same pattern with a 240-minute top, at 355 paired with recent_data[155].
        /// </summary>
        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string r = Range2Str("1~240", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)355, 1,
                r, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        /// <summary>
        /// The oil fan pair and the pair after it follow the same pattern: a temperature from −45.0
        /// to 100.0 ℃ and a deviation from 0.1 to 9.9 ℃, all with one decimal.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("-45.0~100.0", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)356, 10,
                lb, -45.0, 100.0);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~9.9", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)357, 10,
                lb, 0.1, 9.9);
        }

        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("-45.0~100.0", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)358, 10,
                lb, -45.0, 100.0);
        }

        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~9.9", "℃");
            ParameterSetupControllerValue(sender, "℃", (ushort)359, 10,
                lb, 0.1, 9.9);
        }
        #endregion Group 'Defrost Group Setting Limit'    -------------------------------------------------------------------------------------------

        #endregion SetupButton_EventHandler

        /// <summary>
        /// Resetting only calls model.Init. The animations keep their state until the next
        /// UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// LP sensor alarm: raw 0 is "unused", compared with recent_data[201].
        /// </summary>
        private void btnSetuLPSensorAlram_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~10.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar", (ushort)401, 10,
                lb, 0.1, 50, true, 0, Res2Str("unused"), controller.recent_data[201] == 0);
        }

        /// <summary>
        /// The sensing time is in whole seconds, 1~600, at 402.
        /// </summary>
        private void btnSetupLPSensorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"),
                   (ushort)402, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// LP deviation in bar with one decimal, 0.1~5.0.
        /// </summary>
        private void btnSetupLPDev_Click(object sender, RoutedEventArgs e)
        {
            string lb = Range2Str("0.1~5.0", "bar");
            ParameterSetupControllerValue(sender, "bar", (ushort)403, 10,
                lb, 0.1, 5.0);
        }

        /// <summary>
        /// Chooses MP (0) or LP (1), stored at 404 and read back from recent_data[204].
        /// </summary>
        private void btnSetupMPLP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("mp"));
            lvi.Add(1, Res2Str("lp"));
            SetupControllerListValue(sender, controller.recent_data[204], (ushort)404, true, lvi);
        }
    }
}
