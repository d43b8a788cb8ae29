/*
 * Shows one chiller controller with a pump, two compressors and two solenoid valves, and sends
 * changes to its settings. Raw byte frames come in through UpdateUI, go into a model taken from
 * the XAML resources, and the model's flags then start or stop named animations. Each setup button
 * opens an editor through base-class helpers, passing a setting code from 200 to 231 and, where
 * needed, the current value from controller.recent_data. A one-second dispatcher timer makes the
 * message panel blink. The model must be fetched after InitializeComponent, because it exists only
 * once the XAML is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Common;
using Facilities;

using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller2CycleV50.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller2CycleV50 : BaseDetailView
    {
        /// <summary>
        /// Holds the model instance declared in the XAML resources under the key "model". It is
        /// null until Init runs, and both UpdateUI and InitializeUI use it without a null check.
        /// </summary>
        DetailView.Models.DV_Chiller2CycleV50Model model;

        /// <summary>
        /// Drives the blinking of stkMessages. It is created and started in Init, then restarted
        /// and stopped as the view is loaded and unloaded.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// This constructor leaves controller unset. The setup handlers read controller.recent_data
        /// with no null check, so only the power handler copes with that state.
        /// </summary>
        public DV_Chiller2CycleV50()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Init must run before model.ControllerName is set, because model is assigned only inside
        /// Init.
        /// </summary>
        public DV_Chiller2CycleV50(Controller ctrl)
        {
            InitializeComponent();

            Init();

            controller = ctrl;
            model.ControllerName = ctrl.Name;
        }

        void Init()
        {
            // The timer starts at construction and toggles every second while the view is loaded.
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            tFlickerRemoteStop.Start();
            // Restarting on Loaded lets a view that was unloaded and then added again resume
            // blinking. Stopping on Unloaded halts the ticks while the view is out of the tree.
            Loaded += (s, e) => tFlickerRemoteStop.Start();
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // The as cast gives null if the resource is missing or of another type. In that case
            // the next model access throws a NullReferenceException.
            model = this.Resources["model"] as DetailView.Models.DV_Chiller2CycleV50Model;
        }

        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Any state other than Hidden, including Collapsed, becomes Hidden. A collapsed panel
            // therefore turns Hidden on the first tick and then alternates between Hidden and
            // Visible.
            stkMessages.Visibility = stkMessages.Visibility == Visibility.Hidden ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// The frame is applied to the model first, so the animation calls below read flags from
        /// the same frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateAnimation(ani, "Pump", model.System_Pump);
            UpdateAnimation(ani, "Compressor1", model.System_Comp1);
            UpdateAnimation(ani, "Compressor2", model.System_Comp2);
            UpdateAnimation(ani, "SolenoidValve1", model.System_SV1);
            UpdateAnimation(ani, "SolenoidValve2", model.System_SV2);
            // Each pipe animates when its compressor or its solenoid valve is on. For example,
            // Comp1 off with SV1 on still runs Pipe1.
            UpdateAnimation(ani, "Pipe1", model.System_Comp1 || model.System_SV1);
            UpdateAnimation(ani, "Pipe2", model.System_Comp2 || model.System_SV2);
            UpdateAnimation(ani, "Defrost", model.System_RoomHeater);            
        }

        #region Setup buttons
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The fourth argument is 10 wherever the range has one decimal place, as in -45.0 to
            // 80.0, and 1 for whole-number ranges such as seconds. This matches the display
            // precision of each setting.
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-45.0~80.0", "℃"), -45.0D, 80.0D);
        }
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 201, 10, Range2Str("0.2~9.9", "℃"), 0.2D, 9.9D);
        }        
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Besides the range, this passes the matched value 0 with its label. The last argument
            // is true when the controller's current value at recent_data[2] is 0. The index equals
            // the setting code minus 200 here and in every recent_data lookup in this file.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }
        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1, Range2Str("1~240", Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[3] == 0);
        }
        private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
        {
            // This calibration offset uses the parameter variant of the helper rather than
            // SetupControllerValue, as do the other delay and offset settings below.
            ParameterSetupControllerValue(sender, "℃", 204, 10, Range2Str("-9.9~9.9", "℃"), -9.9D, 9.9D);
        }
        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 205, 10, Range2Str("-9.9~9.9", "℃"), -9.9D, 9.9D);
        }
        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 206, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 207, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void btnSetupCoolingDelayTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 208, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void btnSetupCoolingDrive1_Click(object sender, RoutedEventArgs e)
        {
            // The list keys 0 and 1 map stop and run. The current selection comes from
            // recent_data[9], which pairs with code 209.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }
        private void btnSetupCoolingDrive2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, items);
        }
        private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 211, 10, Range2Str("-45.0~75.0", "℃"), -45.0D, 75.0D);
        }
        private void btnSetupFreezingWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));
            // The key 0 selects warm-up and the key 1 selects freeze protection, read from
            // recent_data[12] for code 212.
            SetupControllerListValue(sender, controller.recent_data[12], 212, true, items);
        }
        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            // The special matched value 19 is shown with the "unused" label. The final flag is
            // true when the controller currently reports 19 or less for this setting.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 213, 10, Range2Str("2.0~80.0", "℃"), 2.0D, 80.0D, true, 19, Res2Str("unused"), controller.recent_data[13] <= 19);
        }
        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 214, 10, Range2Str("2.0~80.0", "℃"), 2.0D, 80.0D, true, 19, Res2Str("unused"), controller.recent_data[14] <= 19);
        }
        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same matched-value pattern as the compressor delay. The value 0 is
            // shown as unused, and the flag is true when recent_data[15] is 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 215, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }
        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other warnings, this range is counted in minutes, from 1 to 60.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 216, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }
        private void btnSetupOverCoolingWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, Range2Str("1~240", Res2Str("sec")), 1, 240, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }
        private void btnSetupCPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 218, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void btnSetupCPDrive_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue(sender, controller.recent_data[19], 219, true, items);
        }
        private void btnSetupCondensorDriveDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 220, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }
        private void btnSetupCondensorStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 221, 1, Range2Str("1~240", Res2Str("sec")), 1, 240);
        }

        private void btnSetupRoomTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 225, 10, Range2Str("-45.0~80.0", "℃"), -45.0D, 80.0D);
        }
        private void btnSetupRoomTemperTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 226, 10, Range2Str("0.2~9.9", "℃"), 0.2D, 9.9D);
        }
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[29], 229, true, items);
        }
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // In each bit-value call in this file, the third argument plus the fourth makes 255,
            // so the pair is a bit and its 8-bit complement. Here that is 32 and 223, under code
            // 223.
            SettingParameterBitValue(sender, 223, 32, 223, Res2Str("rp"), Res2Str("supercooling"));
        }
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "RM");
            items.Add(1, "CP");
            items.Add(2, "LW");
            // This is the only list here with three keys, 0, 1 and 2, read from recent_data[30]
            // for code 230.
            SetupControllerListValue(sender, controller.recent_data[30], 230, true, items);
        }
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // The handlers for code 224 each own one bit of that setting: 1 with 254, 2 with 253,
            // 8 with 247, and 16 with 239.
            SettingParameterBitValue(sender, 224, 1, 254, Res2Str("oil_cooler_mode"), Res2Str("chiller_mode"));
        }
        private void btnSetupUseRealTempSensor_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, 224, 2, 253, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupCoolingStop_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, 224, 8, 247, Res2Str("dual"), Res2Str("deviation"));
        }
        private void btnLiveTempSensor_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, 224, 16, 239, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupRMfreeze_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            // These labels are literal strings, not resolved through Res2Str, so they are not
            // localized.
            items.Add(0, "사용안함");
            items.Add(1, "자동동파");
            SetupControllerListValue(sender, controller.recent_data[27], 227, true, items);
        }
        private void btnSetupCtrlSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "현재/출구온도");
            items.Add(1, "실온/입구온도");
            SetupControllerListValue(sender, controller.recent_data[28], 228, true, items);
        }
        #endregion

        #region Off buttons
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This guard covers a view built with the parameterless constructor, where controller
            // is never assigned.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The current power value comes from recent_data[31] and is cast to ushort. It is
            // passed with code 231 and the argument 1.
            SetupChangePowerValue(231, (ushort)controller.recent_data[31], 1);
        }
        #endregion

        #region _ baseDetailView
        public override void InitializeUI()
        {
            // Stops every animation before resetting the model, so no running state carries over
            // to the next frames.
            RunAnimation(ani, false);
            model.Init();
        }
        #endregion
    }
}
