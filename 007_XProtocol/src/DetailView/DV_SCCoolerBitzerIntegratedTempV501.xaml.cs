/*
 * Shows and edits the settings of one temperature controller. UpdateUI passes each received byte
 * block to the model taken from the XAML resources. It then toggles between two equipment
 * animations and drives their parts from the model's output flags. Each setup handler passes a
 * parameter number in the 200s to a shared setup helper, and list or matched-value setups also
 * pass the current raw value from controller.recent_data at that number minus 200, for example 238
 * with recent_data[38]. Run, power and defrost all target parameter 251, with recent_data[51] as
 * the current value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Facilities;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerIntegratedTempV501.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerIntegratedTempV501
    {
        /// <summary>
        /// Set in Init from the XAML resource named model, so it only exists after
        /// InitializeComponent has loaded that resource. UpdateUI, InitializeUI and the
        /// defrost-operation handler all read it.
        /// </summary>
        private DV_SCCoolerBitzerIntegratedTempV501Model model;

        /// <summary>
        /// Builds the view without a controller. Init then skips copying a controller name, and the
        /// power, run and defrost handlers show an error instead of sending.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedTempV501()
        {
            InitializeComponent();

            Init();
        }

        public DV_SCCoolerBitzerIntegratedTempV501(Common.Controller ctrl)
        {
            InitializeComponent();

            // Assigned before Init runs, so that Init can copy the controller's Name into the
            // model.
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Must follow InitializeComponent, because the model instance is looked up in the
        /// resources that the XAML load creates.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_SCCoolerBitzerIntegratedTempV501Model;

            if (controller != null)
                model.ControllerName = controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model decodes the block first, so every flag read below comes from this block
            // rather than the previous one.
            model.Update(data);

            // The two calls pass opposite flags, so ani1 is tied to a fan start type and ani2 to
            // any other start type.
            ShowControl(ani1, model.IsStartTypeFan);
            ShowControl(ani2, !model.IsStartTypeFan);

            // The branch compares the start type text with the localized pump string, which is the
            // same resource the drive type list uses for its value 1. In pump mode the fan
            // animation ani1 is stopped, and only ani2 is driven.
            if (model.Param_StartType.Equals(Res2Str("pump")))
            {
                RunAnimation(ani1, false);
                UpdateAnimation(ani2, "Pump", model.Output_Pump);
                UpdateAnimation(ani2, "Compressor1", model.Output_MC1);
                UpdateAnimation(ani2, "Compressor2", model.Output_MC2);
                UpdateAnimation(ani2, "SolenoidValve1", model.Output_LSV);
                UpdateAnimation(ani2, "SolenoidValve2", model.Output_LSV);
                // A pipe animates when either its compressor output or the LSV output is on, so
                // MC1 off with LSV on still runs Pipe1.
                UpdateAnimation(ani2, "Pipe1", model.Output_MC1 || model.Output_LSV);
                UpdateAnimation(ani2, "Pipe2", model.Output_MC2 || model.Output_LSV);
                UpdateAnimation(ani2, "Defrost", model.Output_DH);
            }
            else
            {
                // Fan mode stops ani2 and drives ani1 with the same compressor, valve and pipe
                // rules. It adds a condenser that follows each compressor, and an evaporator that
                // follows the fan output.
                RunAnimation(ani2, false);
                UpdateAnimation(ani1, "Defrost", model.Output_DH);
                UpdateAnimation(ani1, "SolenoidValve1", model.Output_LSV);
                UpdateAnimation(ani1, "SolenoidValve2", model.Output_LSV);
                UpdateAnimation(ani1, "Compressor1", model.Output_MC1);
                UpdateAnimation(ani1, "Condensor1", model.Output_MC1);
                UpdateAnimation(ani1, "Compressor2", model.Output_MC2);
                UpdateAnimation(ani1, "Condensor2", model.Output_MC2);
                UpdateAnimation(ani1, "Pipe1", model.Output_LSV || model.Output_MC1);
                UpdateAnimation(ani1, "Pipe2", model.Output_LSV || model.Output_MC2);
                UpdateAnimation(ani1, "Evaporator", model.Output_Fan);
            }
        }

        /// <summary>
        /// Temperature setups pass 10 and give ranges to one decimal place, while whole-number
        /// settings such as seconds pass 1. The range is given twice: once as display text and once
        /// as the numeric bounds, here -45 and 45.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-45.0 ~ 45.0", "℃"), -45, 45);
        }

        /// <summary>
        /// The lower bound of 0.2 keeps the deviation above zero. Apart from that, it differs from
        /// the set temperature only in the parameter number, 214.
        /// </summary>
        private void btnSetupDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 214, 10, Range2Str("0.2 ~ 10.0", "℃"), 0.2, 10);
        }

        /// <summary>
        /// The maximum and minimum limits use ParameterSetupControllerValue, as do most settings
        /// below. They differ only in parameter 203 versus 202, and share the -45 to 45 bounds.
        /// </summary>
        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 203, 10, Range2Str("-45.0 ~ 45.0", "℃"), -45, 45);
        }

        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 202, 10, Range2Str("-45.0 ~ 45.0", "℃"), -45, 45);
        }

        /// <summary>
        /// Step times accept 1 to 240 seconds plus a special value 0, labelled unused. The last
        /// argument is true when recent_data[10], the current value of parameter 210, is 0.
        /// </summary>
        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1,
                Range2Str("1~240", Res2Str("sec")), 1,
                240, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        /// <summary>
        /// Same as step 1, using parameter 211 and recent_data[11].
        /// </summary>
        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 211, 1,
                Range2Str("1~240", Res2Str("sec")), 1,
                240, true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        /// <summary>
        /// Same as step 1, using parameter 212 and recent_data[12].
        /// </summary>
        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1,
                Range2Str("1~240", Res2Str("sec")), 1,
                240, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        /// <summary>
        /// Same as step 1, using parameter 213 and recent_data[13].
        /// </summary>
        private void btnSetupStep4Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1,
                Range2Str("1~240", Res2Str("sec")), 1,
                240, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        /// <summary>
        /// The oil temperature cannot go negative: it runs from 0 to 99.9 with a factor of 10.
        /// </summary>
        private void btnSetupOilTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 217, 10, Range2Str("0 ~ 99.9", "℃"), 0, 99.9);
        }

        private void btnSetupOilDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 231, 10, Range2Str("0.1 ~ 10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Oil level and oil circulation (223 below) are whole seconds, from 1 to 240.
        /// </summary>
        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 215, 1, Range2Str("1 ~ 240", Res2Str("sec")), 1, 240);
        }

        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 223, 1, Range2Str("1 ~ 240", Res2Str("sec")), 1, 240);
        }

        /// <summary>
        /// Writes parameter 238 as a two-entry list, with 0 shown as OFF and 1 as ON.
        /// btnSettingHPDischarge_Enable_Click writes the same parameter and raw value, labelled
        /// unused and used.
        /// </summary>
        private void btnSetupUseDischarge_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "ON");
            SetupControllerListValue(sender, controller.recent_data[38], 238, true, items);
        }

        /// <summary>
        /// Same parameter 239, range and factor as btnSettingHPDischarge_TempDev_Click.
        /// </summary>
        private void btnSetupDischargeDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 239, 10, Range2Str("0.1 ~ 9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Writes parameter 229 from recent_data[29], with 0 meaning unused and 1 meaning used.
        /// </summary>
        private void btnSetupUseComp50Percent_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[29], 229, true, items);
        }

        /// <summary>
        /// Sensor offsets allow signed corrections from -9.9 to 9.9, with a factor of 10.
        /// </summary>
        private void btnSetupDeviationSensor1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 204, 10, Range2Str("-9.9 ~ 9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDeviationSensor2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 205, 10, Range2Str("-9.9 ~ 9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Parameter 240 is also written by btnSettingHPDischarge_TempCal_Click, with the same
        /// range.
        /// </summary>
        private void btnSetupDeviationSensor3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 240, 10, Range2Str("-9.9 ~ 9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Pump down uses parameter 208 and recent_data[8]. As with the step times, 0 is the unused
        /// value.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 232, 10, Range2Str("0 ~ 99.9", "℃"), 0, 99.9);
        }

        private void btnSetupDeviationOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 233, 10, Range2Str("0.1 ~ 10.0", "℃"), 0.1, 10);
        }

        /// <summary>
        /// Counted in minutes rather than seconds, as whole numbers from 1 to 240.
        /// </summary>
        private void btnSetupForcedTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 230, 1, Range2Str("1 ~ 240", Res2Str("minute")), 1, 240);
        }

        /// <summary>
        /// Re-run time uses parameter 209 and recent_data[9], with 0 as unused.
        /// </summary>
        private void btnSetupReRunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1,
                Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// List keys are the raw values that get written. Here 0 selects step3_control and 1
        /// selects step1_control, so the keys do not follow the step count.
        /// </summary>
        private void btnSetupStepControl_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("step3_control"));
            items.Add(1, Res2Str("step1_control"));
            SetupControllerListValue(sender, controller.recent_data[49], 249, true, items);
        }

        /// <summary>
        /// Drive type 224 maps 0 to OFF, 1 to pump and 2 to fan. The pump label is the same
        /// resource string UpdateUI compares Param_StartType against.
        /// </summary>
        private void btnSetupDriveType_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("pump"));
            items.Add(2, Res2Str("fan"));
            SetupControllerListValue(sender, controller.recent_data[24], 224, true, items);
        }

        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(sender, controller.recent_data[34], 234, true, items);
        }

        /// <summary>
        /// The list pairs 0 with unused, and keys 60 to 119 with labels 1 to 60 followed by the
        /// minute2 text, so a stored 61 shows as 2 minutes. Raw values 1 to 59 are entered directly
        /// as seconds. The current value comes from recent_data[35].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));

            // With i running from 0 to 59, the keys are i+60 (60 to 119) and the labels are i+1 (1
            // to 60).
            for (int i = 0; i < 60; i++)
            {
                items.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute2")));
            }

            SetupControllerValue_MultiMatchedValue(sender, Res2Str("sec"), 235, 1,
                Range2Str("1~59", Res2Str("sec")), 1,
                59, true, items, controller.recent_data[35]);
        }

        /// <summary>
        /// Alarm time allows only 1 to 60 seconds, with 0 as unused.
        /// </summary>
        private void btnSetupAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 236, 1,
                Range2Str("1~60", Res2Str("sec")), 1,
                60, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        /// <summary>
        /// Uses parameter 228 and recent_data[28], with a wider upper bound of 250 seconds.
        /// </summary>
        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 228, 1,
                Range2Str("1~250", Res2Str("sec")), 1,
                250, true, 0, Res2Str("unused"), controller.recent_data[28] == 0);
        }

        /// <summary>
        /// Parameter 243: 0 is auto and 1 is manual.
        /// </summary>
        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue(sender, controller.recent_data[43], 243, true, items);
        }

        /// <summary>
        /// Defrost cycle and defrost time use SetupControllerValue, in whole hours (1 to 24) and
        /// whole minutes (1 to 60).
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("hours"), 220, 1, Range2Str("1 ~ 24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("minute"), 221, 1, Range2Str("1 ~ 60", Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// Parameter 216: 0 is auto and 1 is manual.
        /// </summary>
        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue(sender, controller.recent_data[16], 216, true, items);
        }

        /// <summary>
        /// Defrost type 218: 0 is OFF, 1 is heater and 2 is natural.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            SetupControllerListValue(sender, controller.recent_data[18], 218, true, items);
        }

        /// <summary>
        /// Fan delay after defrost uses parameter 219 and recent_data[19], with 0 as unused.
        /// </summary>
        private void btnSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1,
                Range2Str("1~240", Res2Str("sec")), 1,
                240, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        /// <summary>
        /// Compressor delay after defrost uses parameter 222 and recent_data[22], with 0 as unused.
        /// </summary>
        private void btnSetupCompDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1,
                Range2Str("1~240", Res2Str("sec")), 1,
                240, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        /// <summary>
        /// Whole degrees from 0 to 150, with a factor of 1. btnSettingHPDischarge_Injection_Click
        /// writes the same parameter 237.
        /// </summary>
        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 237, 1, Range2Str("0 ~ 150", "℃"), 0, 150);
        }

        /// <summary>
        /// Same parameter 241 and range as btnSettingHPDischarge_HighTempAlarm_Click.
        /// </summary>
        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 241, 1, Range2Str("0 ~ 150", "℃"), 0, 150);
        }

        private void btnSetupUseOilSensor_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[25], 225, true, items);
        }

        private void btnSetupCSH_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[27], 227, true, items);
        }

        /// <summary>
        /// Parameter 226 reads its current value from recent_data[26]. It sits between the oil
        /// sensor setting (225) and CSH (227).
        /// </summary>
        private void btnSetupHS74_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[26], 226, true, items);
        }

        /// <summary>
        /// Uses a factor of 10 with a range of 0 to 6.0 seconds, so fractional seconds can be
        /// entered.
        /// </summary>
        private void btnSetupP_R_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 242, 10, Range2Str("0 ~ 6.0", Res2Str("sec")), 0, 6);
        }

        /// <summary>
        /// Does the same as btnRun_Click. Without a controller it shows an error and returns before
        /// recent_data is touched. The current value is cast to ushort, so a negative stored value
        /// would wrap, for example -1 to 65535.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(251, (ushort)controller.recent_data[51], 1);
        }

        private void btnSetupCompOperationAtDefrost_Click(object sender, RoutedEventArgs e)
        {
            // What a stored value means depends on this model flag. With it set, 0, 1 and 2 are
            // 50%, 75% and 100%; without it, 0 and 1 are 75% and 100%. So a stored 1 reads as 75%
            // in the first case and 100% in the second. Both lists write parameter 244 from
            // recent_data[44].
            if (model.SettingComp50p_Enable)
            {
                var items = new SetupWindows.ListValueItems();
                items.Add(0, "50%");
                items.Add(1, "75%");
                items.Add(2, "100%");
                SetupControllerListValue(sender, controller.recent_data[44], 244, true, items);
            }
            else
            {
                var items = new SetupWindows.ListValueItems();
                items.Add(0, "75%");
                items.Add(1, "100%");
                SetupControllerListValue(sender, controller.recent_data[44], 244, true, items);
            }
        }

        /// <summary>
        /// Parameter 271 from recent_data[71]: 0 is unused and 1 is used.
        /// </summary>
        private void btnSetupSVAtDefrost_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[71], 271, true, items);
        }

        /// <summary>
        /// Outage recovery uses parameter 206 and recent_data[6], from 1 to 250 seconds, with 0 as
        /// unused.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1,
                Range2Str("1~250", Res2Str("sec")), 1,
                250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        /// <summary>
        /// Input 4 function, parameter 272, with three choices keyed 0 to 2.
        /// </summary>
        private void btnSetupDi4_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("supercooling"));
            items.Add(1, Res2Str("rp"));
            items.Add(2, Res2Str("comp"));
            SetupControllerListValue(sender, controller.recent_data[72], 272, true, items);
        }

        private void btnSettingOvercooling_SensorEnable_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[73], 273, true, items);
        }

        /// <summary>
        /// Here the special unused value is -451 rather than 0, because 0 lies inside the valid
        /// -45.0 to 45.0 range. Read with the factor of 10, -451 would be -45.1, just below the
        /// lower bound.
        /// </summary>
        private void btnSettingOvercooling_Temp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 274, 10,
                Range2Str("-45.0~45.0", "℃"), -45, 45, true, -451, Res2Str("unused"), controller.recent_data[74] == -451);
        }

        private void btnSettingOvercooling_TempDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation (275) and sensor calibration (276 below) follow the same ranges as the
            // other deviation and offset settings.
            ParameterSetupControllerValue(sender, "℃", 275, 10, Range2Str("0.1 ~ 10.0", "℃"), 0.1, 10);
        }

        private void btnSettingOvercooling_SensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 276, 10, Range2Str("-9.9 ~ 9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Input 4 sensing time allows up to 600 seconds, with 0 as unused, read from
        /// recent_data[77].
        /// </summary>
        private void btnSetupDi4SensingTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 277, 1,
                Range2Str("1~600", Res2Str("sec")), 1,
                600, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        /// <summary>
        /// The HP discharge handlers offer parameters 237 to 241 again. These are the same numbers,
        /// ranges and factors used by the discharge, injection, sensor 3 and HP warning handlers
        /// above.
        /// </summary>
        private void btnSettingHPDischarge_Enable_Click(object sender, RoutedEventArgs e)
        {
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[38], 238, true, items);
        }

        private void btnSettingHPDischarge_Injection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 237, 1, Range2Str("0 ~ 150", "℃"), 0, 150);
        }

        private void btnSettingHPDischarge_TempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 239, 10, Range2Str("0.1 ~ 9.9", "℃"), 0.1, 9.9);
        }

        private void btnSettingHPDischarge_TempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 240, 10, Range2Str("-9.9 ~ 9.9", "℃"), -9.9, 9.9);
        }

        private void btnSettingHPDischarge_HighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 241, 1, Range2Str("0 ~ 150", "℃"), 0, 150);
        }

        /// <summary>
        /// Stops both animations before model.Init runs. After this, the view shows no running
        /// equipment until the next UpdateUI call.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);
            model.Init();
        }

        /// <summary>
        /// The null check must come before the recent_data read, which would otherwise fail for a
        /// view built without a controller.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(251, (ushort)controller.recent_data[51], 1);
        }

        private void btnDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Sends the same parameter 251 and current value as run. It calls
            // SetupChangeDefrostValue and differs only in the last argument, 0x20 instead of 1.
            SetupChangeDefrostValue(251, (ushort)controller.recent_data[51], 0x20);
        }
    }
}
