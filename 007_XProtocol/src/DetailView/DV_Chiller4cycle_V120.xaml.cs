/*
 * Shows a live detail view of a four-compressor chiller controller and lets the user change its
 * settings. UpdateUI passes each received data block to the model taken from the view's resources.
 * It then copies the remote-stop flag into a field and the compressor outputs and cooling/heating
 * states into the animation model. A one-second DispatcherTimer reads that field to blink the
 * remote-stop text. Each setup handler starts an edit through a base-class helper, passing a write
 * address, the unit, the allowed range and, where needed, the current value from
 * controller.recent_data; in every handler here that read index is the write address minus 0xC8,
 * so the two must change together.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.Windows.Threading;

using Common;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller4cycle_V120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller4cycle_V120 : BaseDetailView
    {
        /// <summary>
        /// View model looked up in Init; UpdateUI feeds it each data block and then reads its
        /// System_ and Output_ properties.
        /// </summary>
        private DV_Chiller4cycle_V120Model model;

        /// <summary>
        /// Animation state obtained from the ani element; it receives the compressor, cooling and
        /// heating flags on every UpdateUI call.
        /// </summary>
        private Facilities.Chiller4cycleModel aniModel;
        /// <summary>
        /// Written by UpdateUI and read by the flicker timer: while true the remote-stop text
        /// blinks, otherwise the timer keeps it hidden.
        /// </summary>
        private bool bRemoteStop = false;
        /// <summary>
        /// One-second timer created in Init that drives the blinking; it is stopped whenever the
        /// view is unloaded.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Leaves controller as the base class provides it; of the handlers here, only
        /// imgPower_MouseUp checks controller for null.
        /// </summary>
        public DV_Chiller4cycle_V120()
        {
            // InitializeComponent must come first, because Init looks up the model resource and
            // the ani element it creates.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Builds the view for one controller: shows its name in the header text block and keeps it
        /// for reading recent_data and for writes.
        /// </summary>
        public DV_Chiller4cycle_V120(Common.Controller ctrl)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Wires up the model, the animation model and the blink timer. The timer is started at
        /// once, started again on every Loaded and stopped on Unloaded, so it does not tick while
        /// the view is unloaded and resumes when the view is shown again.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_Chiller4cycle_V120Model;
            aniModel = ani.GetModel();

            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // With a one-second interval, an active remote stop shows the text for one second and
            // hides it for the next, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the dispatcher thread once a second. Hidden rather than Collapsed keeps the
        /// text's layout space, so nothing around it shifts while it blinks. After remote stop
        /// clears, the text is hidden only at the next tick, so it can stay visible for up to one
        /// second.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The model parses the block first, so every value copied below comes from this same
        /// block. Only the remote-stop flag, the four compressor outputs and the cooling and
        /// heating states reach the blink and animation logic here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            bRemoteStop = model.System_RemoteStop;

            aniModel.Comp1 = model.Output_Comp1;
            aniModel.Comp2 = model.Output_Comp2;
            aniModel.Comp3 = model.Output_Comp3;
            aniModel.Comp4 = model.Output_Comp4;

            aniModel.Cooling = model.System_Cooling;
            aniModel.Heating = model.System_Heating;
        }

        /// <summary>
        /// Power toggle on mouse up. Writes address 0x00F4 and passes the current value at
        /// recent_data[0x2C] (0x00F4 − 0xC8), the status word whose bit 0 the schedule handler
        /// treats as running. When no controller is set, it shows an error and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(0x00F4, (ushort)controller.recent_data[0x2C], 1);
        }

        #region Setup Controller
        /// <summary>
        /// Target temperature setpoint at 0x0153. In this class the fourth argument is 10 for
        /// one-decimal temperatures and 1 for whole numbers. The range text and the numeric minimum
        /// and maximum are separate arguments, so keep them in step when changing a limit.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0153, 10, Range2Str("-50.0~100.0", "℃"), -50.0F, 100.0F);
        }

        /// <summary>
        /// Cooling and heating deviation share the 0.1 to 5.0 ℃ range but use separate addresses,
        /// 0x0154 and 0x0155.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0154, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5.0F);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x0155, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5.0F);
        }
        #endregion

        #region Setup Parameter
        /// <summary>
        /// Parameter handlers pass 0 as a matched value labelled unused, plus a flag that is true
        /// when the stored value already equals it. Example: outage recovery writes 0x00FA and
        /// reads recent_data[0x32], because 0xFA − 0xC8 = 0x32. A stored 0 therefore shows as
        /// unused even though 0 lies outside 1 to 250.
        /// </summary>
        private void btnParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fa, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x32] == 0);
        }

        /// <summary>
        /// Stop delay writes 0x00FB, and its current value is read from recent_data[0x33].
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fb, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x33] == 0);
        }

        /// <summary>
        /// Pump-down time writes 0x00FD, and its current value is read from recent_data[0x35].
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fd, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x35] == 0);
        }

        /// <summary>
        /// Cooling delay sits at 0x00FC, between stop delay and pump-down in address order, and
        /// reads recent_data[0x34].
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fc, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x34] == 0);
        }
        #endregion

        #region Setup Other Setting
        /// <summary>
        /// Cooling step is chosen from five entries, where 0 means unused and 1 to 4 are the steps.
        /// The list keys are the stored values, and the current one comes from recent_data[0x31]
        /// for address 0x00F9.
        /// </summary>
        private void btnOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("step1"));
            lstVal.Add(2, Res2Str("step2"));
            lstVal.Add(3, Res2Str("step3"));
            lstVal.Add(4, Res2Str("step4"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[0x31], 0x00F9, true, lstVal);
        }

        /// <summary>
        /// Switching mode is 0 for sequential switching or 1 for integral shift, written at 0x0156
        /// with its current value at recent_data[0x8E].
        /// </summary>
        private void btnOSCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("sequencial_switching"));
            lstVal.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[0x8E], 0x0156, true, lstVal);
        }
        #endregion

        #region Setup Freeze Protect Setting
        /// <summary>
        /// Freeze protection is 0 for off or 1 for on, written at 0x0158, and the current choice
        /// comes from recent_data[0x90].
        /// </summary>
        private void btnFPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("freeze_protect_use"), controller.recent_data[0x90], 0x0158, true, lstVal);
        }

        /// <summary>
        /// The freeze-protect setpoint, deviation and run time use ParameterSetupControllerValue,
        /// which takes no current-value flag from recent_data.
        /// </summary>
        private void btnFPSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0159, 10, Range2Str("-50.0~100.0", "℃"), -50.0F, 100.0F);
        }

        private void btnFPSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            // This deviation allows 0.1 to 9.9 ℃, wider than the 5.0 ℃ limit on cooling and
            // heating deviation.
            ParameterSetupControllerValue(sender, "℃", 0x015A, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnFPRuntime_Click(object sender, RoutedEventArgs e)
        {
            // Run time is in whole minutes, 1 to 999, at 0x015B.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 0x015B, 1, Range2Str("1~999", Res2Str("minute")), 1.0F, 999.0F);
        }

        /// <summary>
        /// Unlike run time, stop time can be set to 0 as unused; its stored state is read from
        /// recent_data[0x94].
        /// </summary>
        private void btnFPStoptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 0x015C, 1, Range2Str("1~999", Res2Str("minute")), 1.0F, 999.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x94] == 0);
        }
        #endregion

        #region Setup Anlaog Setting
        /// <summary>
        /// AO1 to AO4 each pick a role from the same four entries: 0 unused, 1 heating, 2 cooling,
        /// 3 temperature record. They are written at consecutive addresses 0x015D to 0x0160 and
        /// read back from recent_data[0x95] to [0x98], and the list is rebuilt on every click.
        /// </summary>
        private void btnAnlaogAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("heating"));
            lstVal.Add(2, Res2Str("cooling"));
            lstVal.Add(3, Res2Str("temper_record"));
            SetupControllerListValue("AO1", controller.recent_data[0x95], 0x015D, true, lstVal);
        }

        private void btnAnlaogAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("heating"));
            lstVal.Add(2, Res2Str("cooling"));
            lstVal.Add(3, Res2Str("temper_record"));
            SetupControllerListValue("AO2", controller.recent_data[0x96], 0x015E, true, lstVal);
        }

        private void btnAnlaogAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("heating"));
            lstVal.Add(2, Res2Str("cooling"));
            lstVal.Add(3, Res2Str("temper_record"));
            SetupControllerListValue("AO3", controller.recent_data[0x97], 0x015F, true, lstVal);
        }

        private void btnAnlaogAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("heating"));
            lstVal.Add(2, Res2Str("cooling"));
            lstVal.Add(3, Res2Str("temper_record"));
            SetupControllerListValue("AO4", controller.recent_data[0x98], 0x0160, true, lstVal);
        }

        /// <summary>
        /// The temperature-record upper limit is at 0x0144; the lower limit handler below writes
        /// 0x0143, one address lower.
        /// </summary>
        private void btnAnlaogTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0144, 10, Range2Str("-50.0~100.0", "℃"), -50.0F, 100.0F);
        }

        /// <summary>
        /// Uses 0 as unused even though the valid range starts at 0.1 ℃; the stored state is read
        /// from recent_data[0x8F].
        /// </summary>
        private void btnAnlaogOutputDelayDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0157, 10, Range2Str("0.1~100.0", "℃"), 0.1, 100.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x8F] == 0);
        }

        /// <summary>
        /// Calibration of AO1 to AO4 is in whole percent, -100 to 100, at consecutive addresses
        /// 0x0161 to 0x0164.
        /// </summary>
        private void btnAnlaogAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0161, 1, Range2Str("-100~100", "%"), -100.0F, 100.0F);
        }

        private void btnAnlaogAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0162, 1, Range2Str("-100~100", "%"), -100.0F, 100.0F);
        }

        private void btnAnlaogAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0163, 1, Range2Str("-100~100", "%"), -100.0F, 100.0F);
        }

        private void btnAnlaogAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x0164, 1, Range2Str("-100~100", "%"), -100.0F, 100.0F);
        }

        private void btnAnlaogTempRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0143, 10, Range2Str("-50.0~100.0", "℃"), -50.0F, 100.0F);
        }
        #endregion

        #region Setup Sensor Setting
        /// <summary>
        /// Turns the heating monitor sensor on or off (0 or 1) at 0x012C, reading the current
        /// choice from recent_data[0x64].
        /// </summary>
        private void btnSensorUseHeatingMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("heating_monitor"), controller.recent_data[0x64], 0x012C, true, lstVal);
        }

        /// <summary>
        /// The freeze protection sensor switch is at the next address, 0x012D, and reads
        /// recent_data[0x65].
        /// </summary>
        private void btnSensorUseFreezeProtectMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lstVal = new ListValueItems();
            lstVal.Add(0, Res2Str("unused"));
            lstVal.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("freezing_protect_sensor"), controller.recent_data[0x65], 0x012D, true, lstVal);
        }

        /// <summary>
        /// Sensor calibration offsets at 0x0133 to 0x0135 are limited to ±20.0 ℃, much narrower
        /// than the setpoint range.
        /// </summary>
        private void btnSensorControlSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0133, 10, Range2Str("-20.0~20.0", "℃"), -20.0F, 20.0F);
        }

        private void btnSensorHeatingMonitorSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0134, 10, Range2Str("-20.0~20.0", "℃"), -20.0F, 20.0F);
        }

        private void btnSensorFreezeProtectSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0135, 10, Range2Str("-20.0~20.0", "℃"), -20.0F, 20.0F);
        }

        /// <summary>
        /// Heating monitor limits go up to 150.0 ℃, above the 100.0 ℃ ceiling of the other
        /// temperatures here; the lower limit is 0x0151 and the upper is 0x0152.
        /// </summary>
        private void btnSensorHeatingMonitorLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0151, 10, Range2Str("-50.0~150.0", "℃"), -50.0F, 150.0F);
        }

        private void btnSensorHeatingMonitorUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 0x0152, 10, Range2Str("-50.0~150.0", "℃"), -50.0F, 150.0F);
        }
        #endregion

        #region Setup Alarm Setting
        /// <summary>
        /// Alarm delays follow the parameter pattern: 1 to 250 seconds with 0 as unused, each
        /// reading its state at its address minus 0xC8. For example, main pump 0x00FE reads
        /// recent_data[0x36].
        /// </summary>
        private void btnAlarmSettingMainPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FE, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x36] == 0);
        }

        private void btnAlarmSettingSubPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00FF, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x37] == 0);
        }

        private void btnAlarmSettingCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0100, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x38] == 0);
        }

        /// <summary>
        /// Compressor alarm delay is at 0x0101. The next handler jumps to 0x0105, and the read
        /// index jumps from 0x39 to 0x3D in step.
        /// </summary>
        private void btnAlarmSettingComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0101, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x39] == 0);
        }

        private void btnAlarmSettingOverheating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0105, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x3D] == 0);
        }

        private void btnAlarmSettingOvercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0106, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x3E] == 0);
        }

        private void btnAlarmSettingWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0107, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x3F] == 0);
        }

        private void btnAlarmSettingHalon_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0108, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x40] == 0);
        }

        /// <summary>
        /// Remote alarm delay is at 0x0109 and reads recent_data[0x41].
        /// </summary>
        private void btnAlarmSettingRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0109, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x41] == 0);
        }

        private void btnAlarmSettingLowWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x010A, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x42] == 0);
        }

        private void btnAlarmSettingHighWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x010B, 1, Range2Str("1~250", Res2Str("sec")), 1.0F, 250.0F,
                    true, 0.0F, Res2Str("unused"), controller.recent_data[0x43] == 0);
        }

        /// <summary>
        /// Low temperature alarm at 0x0110, with its stored value at recent_data[0x48] (0x0110 −
        /// 0xC8).
        /// </summary>
        private void btnAlarmSettingLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarms cannot use 0 as "unused" because 0 ℃ is a valid limit.
            // Instead, -50.1 is used: one tenth below the -50.0 lower bound. It is written as is in
            // tenths, -501, the same value the stored state is compared with.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0110, 10, Range2Str("-50.0~100.0", "℃"), -50.0F, 100.0F,
                    true, -501, Res2Str("unused"), controller.recent_data[0x48] == -501);
        }

        /// <summary>
        /// The high temperature alarm at 0x0111 uses the same -501 marker as the low alarm and
        /// reads recent_data[0x49].
        /// </summary>
        private void btnAlarmSettingHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x0111, 10, Range2Str("-50.0~100.0", "℃"), -50.0F, 100.0F,
                    true, -501, Res2Str("unused"), controller.recent_data[0x49] == -501);
        }
        #endregion


        #region Schedule Setup
        /// <summary>
        /// Edits the weekly schedule in a modal window filled from recent_data. The overall use
        /// flag is at 0x4A, start times at 0x4C to 0x52, end times at 0x53 to 0x59 and day flags at
        /// 0x5A to 0x60, each group running Sunday to Saturday. Times are stored as combo box
        /// indexes, so each stored number selects an entry directly.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wndForSetup = new ScheduleWndForHVAC();

            // Check boxes are only ever set to checked here; a zero leaves the window's initial
            // state.
            if (controller.recent_data[0x4A] > 0)
                wndForSetup.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[0x5A] > 0)
                wndForSetup.chkSundayUse.IsChecked = true;
            wndForSetup.cmbSundayStartTime.SelectedIndex = controller.recent_data[0x4C];
            wndForSetup.cmbSundayEndTime.SelectedIndex = controller.recent_data[0x53];

            if (controller.recent_data[0x5B] > 0)
                wndForSetup.chkMondayUse.IsChecked = true;
            wndForSetup.cmbMondayStartTime.SelectedIndex = controller.recent_data[0x4D];
            wndForSetup.cmbMondayEndTime.SelectedIndex = controller.recent_data[0x54];

            if (controller.recent_data[0x5C] > 0)
                wndForSetup.chkTuesdayUse.IsChecked = true;
            wndForSetup.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[0x4E];
            wndForSetup.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[0x55];

            if (controller.recent_data[0x5D] > 0)
                wndForSetup.chkWednsdayUse.IsChecked = true;
            wndForSetup.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[0x4F];
            wndForSetup.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[0x56];

            if (controller.recent_data[0x5E] > 0)
                wndForSetup.chkThursdayUse.IsChecked = true;
            wndForSetup.cmbThursdayStartTime.SelectedIndex = controller.recent_data[0x50];
            wndForSetup.cmbThursdayEndTime.SelectedIndex = controller.recent_data[0x57];

            if (controller.recent_data[0x5F] > 0)
                wndForSetup.chkFridayUse.IsChecked = true;
            wndForSetup.cmbFridayStartTime.SelectedIndex = controller.recent_data[0x51];
            wndForSetup.cmbFridayEndTime.SelectedIndex = controller.recent_data[0x58];

            if (controller.recent_data[0x60] > 0)
                wndForSetup.chkSaturdayUse.IsChecked = true;
            wndForSetup.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[0x52];
            wndForSetup.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[0x59];


            // Nothing is written if the dialog is cancelled.
            if (wndForSetup.ShowDialog().Value)
            {
                // The run state is checked only after the user confirms. If bit 0 of the status
                // word is set, for example a status of 0x03, the edits are dropped with a message
                // and nothing is sent.
                int scntStatus = controller.recent_data[0x2c];
                bool bRun = (scntStatus & 0x01) > 0;
                if (bRun)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort val = 0;

                // Each write goes to its read index plus 0xC8: use flag 0x0112, start times 0x0114
                // to 0x011A, end times 0x011B to 0x0121 and day flags 0x0122 to 0x0128. Address
                // 0x0113 is not written.
                SetValueForController(0x0112, wndForSetup.chkUseSchedule.IsChecked.Value ? (double)1.0F : (double)0.0F);

                // SelectedIndex is cast straight to ushort, since the index itself is the stored
                // time value.
                val = (ushort)(wndForSetup.cmbSundayStartTime.SelectedIndex);
                SetValueForController(0x0114, val);
                val = (ushort)(wndForSetup.cmbMondayStartTime.SelectedIndex);
                SetValueForController(0x0115, val);
                val = (ushort)(wndForSetup.cmbTuesdayStartTime.SelectedIndex);
                SetValueForController(0x0116, val);
                val = (ushort)(wndForSetup.cmbWednsdayStartTime.SelectedIndex);
                SetValueForController(0x0117, val);
                val = (ushort)(wndForSetup.cmbThursdayStartTime.SelectedIndex);
                SetValueForController(0x0118, val);
                val = (ushort)(wndForSetup.cmbFridayStartTime.SelectedIndex);
                SetValueForController(0x0119, val);
                val = (ushort)(wndForSetup.cmbSaturdayStartTime.SelectedIndex);
                SetValueForController(0x011A, val);

                val = (ushort)(wndForSetup.cmbSundayEndTime.SelectedIndex);
                SetValueForController(0x011B, val);
                val = (ushort)(wndForSetup.cmbMondayEndTime.SelectedIndex);
                SetValueForController(0x011C, val);
                val = (ushort)(wndForSetup.cmbTuesdayEndTime.SelectedIndex);
                SetValueForController(0x011D, val);
                val = (ushort)(wndForSetup.cmbWednsdayEndTime.SelectedIndex);
                SetValueForController(0x011E, val);
                val = (ushort)(wndForSetup.cmbThursdayEndTime.SelectedIndex);
                SetValueForController(0x011F, val);
                val = (ushort)(wndForSetup.cmbFridayEndTime.SelectedIndex);
                SetValueForController(0x0120, val);
                val = (ushort)(wndForSetup.cmbSaturdayEndTime.SelectedIndex);
                SetValueForController(0x0121, val);

                val = (ushort)(wndForSetup.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(0x0122, val);
                val = (ushort)(wndForSetup.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(0x0123, val);
                val = (ushort)(wndForSetup.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(0x0124, val);
                val = (ushort)(wndForSetup.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(0x0125, val);
                val = (ushort)(wndForSetup.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(0x0126, val);
                val = (ushort)(wndForSetup.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(0x0127, val);
                val = (ushort)(wndForSetup.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last of the 22 writes passes the changed_schedule message text.
                SetValueForController(0x0128, val, Res2Str("changed_schedule"));
            }
        }
        #endregion
        /// <summary>
        /// Resets only the model through its Init; the animation model and the remote-stop flag
        /// keep their last values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
