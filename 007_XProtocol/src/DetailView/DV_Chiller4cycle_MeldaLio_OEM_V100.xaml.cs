/*
 * Shows one controller's live state and sends its settings: each received byte frame is turned
 * into view state, and each click is turned into a value-setting request. UpdateUI hands the raw
 * bytes to the model declared in XAML, then copies compressor and cooling/heating flags into the
 * animation model. It also stores the remote-stop flag, which a one-second DispatcherTimer reads
 * to blink a text block. Handlers that read a current value from controller.recent_data pass a
 * target number equal to that index plus 200, with unit, scale and range, to helpers inherited
 * from BaseDetailView. The schedule handler fills a dialog from recent_data and, after
 * confirmation, writes every field back unless bit 0 of recent_data[44] is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using Util;
using XControls;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller4cycle_MeldaLio_OEM_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller4cycle_MeldaLio_OEM_V100 : BaseDetailView
    {
        /// <summary>
        /// Resource-declared model that parses each frame in UpdateUI and is reset by InitializeUI.
        /// It is fetched once in Init, so it is null until a constructor has run Init.
        /// </summary>
        DV_Chiller4cycle_MeldaLio_OEM_V100Model model;
        /// <summary>
        /// Model obtained from the ani element. UpdateUI copies compressor and mode outputs into it
        /// after each frame. It starts null and is set in Init.
        /// </summary>
        Chiller4cycleModel aniModel = null;

        /// <summary>
        /// Latest remote-stop flag taken from the model. UpdateUI writes it and only the timer tick
        /// reads it, so the blink lags the data by up to one tick.
        /// </summary>
        bool bRemoteStop = false;
        /// <summary>
        /// Blink timer for the remote-stop text. It is created in Init and follows the view's
        /// Loaded and Unloaded events.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;
        #region constructor & initializer
        /// <summary>
        /// Parameterless constructor: builds the XAML tree and model wiring but assigns no
        /// controller, so controller stays as BaseDetailView leaves it. imgPower_MouseUp handles
        /// that case with an error box.
        /// </summary>
        public DV_Chiller4cycle_MeldaLio_OEM_V100() : base()
        {
            // InitializeComponent must run before Init, because Init reads the XAML resource and
            // the ani element, which exist only after the tree is built.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor used when a controller is known. The name label is filled from ctrl before
        /// anything else, so ctrl must not be null.
        /// </summary>
        public DV_Chiller4cycle_MeldaLio_OEM_V100(Common.Controller ctrl) : base()
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);
            // Stored before Init. The click handlers read controller.recent_data for the values
            // they show as current.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The as-cast yields null if the resource is missing or of another type, and UpdateUI
            // and InitializeUI would then fail on model.
            model = this.Resources["model"] as DV_Chiller4cycle_MeldaLio_OEM_V100Model;
            aniModel = ani.GetModel();

            // With a one-second interval the remote-stop text is visible for one second and hidden
            // for the next while the flag is set.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Loaded and Unloaded pair up so the timer stops ticking while the view is out of the
            // visual tree and resumes when it is shown again.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }
        /// <summary>
        /// Runs once a second. While bRemoteStop is set, each tick flips the text between Visible
        /// and Hidden. Once the flag clears, the text is forced to Hidden, so blinking stops at
        /// most one tick after UpdateUI sees the flag drop. Hidden rather than Collapsed keeps the
        /// text's layout space, so neighbouring elements do not shift while it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if( bRemoteStop == true)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #endregion
        #region common method

        /// <summary>
        /// Per-frame refresh. The model parses the data first and its properties are read only
        /// afterwards, so every value copied below belongs to the same frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            
            // Only stored here; the visible effect comes on the next timer tick, up to a second
            // later.
            bRemoteStop = model.System_RemoteStop;

            aniModel.Comp1 = model.Output_Comp1;
            aniModel.Comp2 = model.Output_Comp2;
            aniModel.Comp3 = model.Output_Comp3;
            aniModel.Comp4 = model.Output_Comp4;
            // Cooling and heating are copied independently; nothing here keeps both from being set
            // at once.
            aniModel.Cooling = model.System_Cooling;
            aniModel.Heating = model.System_Heating;


        }
        #endregion

        #region events
        #region title


        /// <summary>
        /// Power toggle. Target 244 pairs with recent_data[44], the same word whose bit 0
        /// btnSchedule_Click treats as the running state. The current word is passed as a ushort,
        /// with 1 as the last argument to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only this handler checks for a missing controller. Because one constructor leaves it
            // unset, the message box is shown instead of a write.
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
                SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        #endregion
        #region setting
        /// <summary>
        /// Target temperature: scale 10 pairs with the one-decimal range text -50.0~100.0, while
        /// the numeric limits -50 and 100 are whole degrees. This handler and the two deviation
        /// handlers do not read recent_data themselves.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 339, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // Cooling and heating deviation share the range 0.1 to 5.0 and differ only in target
            // number, 340 against 341.
            SetupControllerValue(sender, "℃", 340, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 341, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }
        #endregion
        #region parameter

        /// <summary>
        /// Time parameters in seconds, 1 to 250, at scale 1. Each also passes 0 as a single extra
        /// value labelled unused, plus whether the reading at the index 200 below the target
        /// already equals 0. Example: recent_data[50] == 0 makes that last argument true for target
        /// 250.
        /// </summary>
        private void btnParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// Same pattern: target 251 with recent_data[51].
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Cooling delay maps to 252 and recent_data[52], between stop delay (251) and pump down
        /// (253), although it is declared after pump down.
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }


        #endregion
        #region optional setting
        /// <summary>
        /// Cooling step is chosen from a fixed list of codes 0 to 4: 0 is labelled unused and 1 to
        /// 4 are the steps. The current code comes from recent_data[49] and the choice goes to 249.
        /// Each key is paired with a resource-string label.
        /// </summary>
        private void btnOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {

            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("step1"));
            vs.Add(2, Res2Str("step2"));
            vs.Add(3, Res2Str("step3"));
            vs.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[49], 249, true, vs);

        }

        /// <summary>
        /// Two-entry list for cooling switching, codes 0 and 1. The current code is read from
        /// recent_data[142] and the target is 342.
        /// </summary>
        private void btnOSCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("sequencial_switching"));
            vs.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[142], 342, true, vs);
        }

        /// <summary>
        /// Freeze-protect use as an unused/used pair (0/1), with current value recent_data[144] and
        /// target 344.
        /// </summary>
        private void btnFPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("freeze_protect_use"), controller.recent_data[144], 344, true, vs);
        }

        /// <summary>
        /// Freeze-protect setpoint uses the same one-decimal range and scale as the main target
        /// temperature, but goes through ParameterSetupControllerValue.
        /// </summary>
        private void btnFPSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 345, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnFPSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Range up to 9.9, wider than the 5.0 of the main deviations.
            ParameterSetupControllerValue(sender, "℃", 346, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnFPRuntime_Click(object sender, RoutedEventArgs e)
        {
            // Minutes, 1 to 999, at scale 1.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 347, 1, Range2Str("1~999", $"{Res2Str("minute")}"), 1, 999);
        }

        /// <summary>
        /// Stop time is the one freeze-protect entry with 0 as an unused value. recent_data[148] ==
        /// 0 marks it as currently unused.
        /// </summary>
        private void btnFPStoptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 348, 1, Range2Str("1~999", $"{Res2Str("minute")}"), 1, 999
                , true, 0, Res2Str("unused"), controller.recent_data[148] == 0);
        }

        /// <summary>
        /// AO1 to AO4 share one four-code list: 0 unused, 1 heating, 2 cooling, 3 temperature
        /// record. They differ only in source index, 149 to 152, and target, 349 to 352. The title
        /// is the literal channel name rather than a resource string.
        /// </summary>
        private void btnAnlaogAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("heating"));
            vs.Add(2, Res2Str("cooling"));
            vs.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO1", controller.recent_data[149], 349, true, vs);
        }

        private void btnAnlaogAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("heating"));
            vs.Add(2, Res2Str("cooling"));
            vs.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO2", controller.recent_data[150], 350, true, vs);
        }

        private void btnAnlaogAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("heating"));
            vs.Add(2, Res2Str("cooling"));
            vs.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO3", controller.recent_data[151], 351, true, vs);
        }

        private void btnAnlaogAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("heating"));
            vs.Add(2, Res2Str("cooling"));
            vs.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO4", controller.recent_data[152], 352, true, vs);
        }

        /// <summary>
        /// Upper limit is target 324 and lower limit is 323, declared further down. Both use -50.0
        /// to 100.0 at scale 10.
        /// </summary>
        private void btnAnlaogTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Output delay deviation, 0.1 to 100.0 at scale 10, with 0 as the unused value read from
        /// recent_data[143].
        /// </summary>
        private void btnAnlaogOutputDelayDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 343, 10, Range2Str("0.1~100.0", "℃"), 0.1, 100
                , true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
        }

        /// <summary>
        /// AO calibration offsets in whole percent, -100 to 100, with targets 353 to 356 in channel
        /// order.
        /// </summary>
        private void btnAnlaogAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 353, 1, Range2Str("-100~100", "%"), -100, 100);
        }

        private void btnAnlaogAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 354, 1, Range2Str("-100~100", "%"), -100, 100);
        }

        private void btnAnlaogAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 355, 1, Range2Str("-100~100", "%"), -100, 100);
        }

        private void btnAnlaogAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 356, 1, Range2Str("-100~100", "%"), -100, 100);
        }

        private void btnAnlaogTempRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Sensor enables as 0/1 lists: heating monitor targets 300 and freeze-protect targets 301,
        /// read from recent_data[100] and [101].
        /// </summary>
        private void btnSensorUseHeatingMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("heating_monitor"), controller.recent_data[100], 300, true, vs);
        }

        private void btnSensorUseFreezeProtectMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vs = new ListValueItems();
            vs.Add(0, Res2Str("unused"));
            vs.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("freezing_protect_sensor"), controller.recent_data[101], 301, true, vs);
        }

        /// <summary>
        /// Sensor calibrations 307 to 309, -20.0 to 20.0 ℃ at scale 10; only the target number
        /// differs among the three.
        /// </summary>
        private void btnSensorControlSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 307, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorHeatingMonitorSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 308, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorFreezeProtectSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 309, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Heating monitor limits allow up to 150.0 ℃, above the 100.0 ceiling of the other
        /// temperature settings. The lower limit is 337 and the upper is 338.
        /// </summary>
        private void btnSensorHeatingMonitorLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 337, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);

        }

        private void btnSensorHeatingMonitorUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 338, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);

        }
        #endregion
        #region alarm setting

        /// <summary>
        /// Alarm delays follow the seconds pattern of the parameter group: 1 to 250, 0 as unused,
        /// and a target equal to the index plus 200. Targets 254 to 257 and 261 to 267 are used,
        /// and 258 to 260 are not touched here.
        /// </summary>
        private void btnAlarmSettingMainPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnAlarmSettingSubPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnAlarmSettingCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnAlarmSettingComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnAlarmSettingOverheating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnAlarmSettingOvercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnAlarmSettingWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnAlarmSettingHalon_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnAlarmSettingRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnAlarmSettingLowWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnAlarmSettingHighWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, Range2Str("1~250", $"{Res2Str("sec")}"), 1, 250
                , true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnAlarmSettingLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Here "unused" is not 0 but -50.1 ℃, written as is as -501 in tenths, which is why
            // the current state is tested against -501. It lies one step below the -50.0 lower
            // bound, so it cannot collide with a real setting.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 272, 10, Range2Str("-50.0~100.0", "℃"), -50, 100
                , true, -501, Res2Str("unused"), controller.recent_data[72] == -501);
        }

        /// <summary>
        /// High-temperature alarm reuses the -501 unused marker of the low-temperature alarm, with
        /// target 273 and recent_data[73].
        /// </summary>
        private void btnAlarmSettingHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 273, 10, Range2Str("-50.0~100.0", "℃"), -50, 100
                , true, -501, Res2Str("unused"), controller.recent_data[73] == -501);
        }
        #endregion
        
        #region schedule
        /// <summary>
        /// Schedule editor. recent_data 76 to 82 hold the Sunday to Saturday start times, 83 to 89
        /// the end times and 90 to 96 the day-use flags. Index 74 is the overall enable. After OK,
        /// the same fields are written back to those indices plus 200.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC scheduleWnd = new ScheduleWndForHVAC();
            // default 설정
            
            if (controller.recent_data[74] > 0) scheduleWnd.chkUseSchedule.IsChecked = true;

            // Checkboxes are only ever set to checked here, so a zero leaves the window's own
            // initial state in place.
            if (controller.recent_data[90] > 0) scheduleWnd.chkSundayUse.IsChecked = true;
            // The stored word is used directly as the combo item position, with no conversion to a
            // time.
            scheduleWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[76];
            scheduleWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0) scheduleWnd.chkMondayUse.IsChecked = true;
            scheduleWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[77];
            scheduleWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[84];

            if (controller.recent_data[92] > 0) scheduleWnd.chkTuesdayUse.IsChecked = true;
            scheduleWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[78];
            scheduleWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[85];

            if (controller.recent_data[93] > 0) scheduleWnd.chkWednsdayUse.IsChecked = true;
            scheduleWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[79];
            scheduleWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[86];

            if (controller.recent_data[94] > 0) scheduleWnd.chkThursdayUse.IsChecked = true;
            scheduleWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[80];
            scheduleWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[87];

            if (controller.recent_data[95] > 0) scheduleWnd.chkFridayUse.IsChecked = true;
            scheduleWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[81];
            scheduleWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[88];

            if (controller.recent_data[96] > 0) scheduleWnd.chkSaturdayUse.IsChecked = true;
            scheduleWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[82];
            scheduleWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[89];


            // The run check comes after the dialog closes, so edits made while the unit runs are
            // dropped with a message and nothing is written.
            if (scheduleWnd.ShowDialog() == true)
            {
                int di = controller.recent_data[44];
                // Bit 0 of recent_data[44] is taken as running. Example: 3 (binary 11) has bit 0
                // set, so the write is refused; 2 (binary 10) has it clear, so the write goes
                // ahead.
                bool brun = (di & 0x01) > 0;
                

                if (brun == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    ushort value = 0;
                    // Writes go out one field per call: overall enable 274 first, then start times
                    // 276 to 282, end times 283 to 289 and day flags 290 to 296. Nothing is
                    // written to 275.
                    SetValueForController(274, scheduleWnd.chkUseSchedule.IsChecked == true ? 1 : 0);
                    value = (ushort)scheduleWnd.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(276, value);
                    value = (ushort)scheduleWnd.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(277, value);
                    value = (ushort)scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(278, value);
                    value = (ushort)scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(279, value);
                    value = (ushort)scheduleWnd.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(280, value);
                    value = (ushort)scheduleWnd.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(281, value);
                    value = (ushort)scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(282, value);
                    value = (ushort)scheduleWnd.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(283, value);
                    value = (ushort)scheduleWnd.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(284, value);
                    value = (ushort)scheduleWnd.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(285, value);
                    value = (ushort)scheduleWnd.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(286, value);
                    value = (ushort)scheduleWnd.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(287, value);
                    value = (ushort)scheduleWnd.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(288, value);
                    value = (ushort)scheduleWnd.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(289, value);
                    value = (ushort)(scheduleWnd.chkSundayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(290, value);
                    value = (ushort)(scheduleWnd.chkMondayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(291, value);
                    value = (ushort)(scheduleWnd.chkTuesdayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(292, value);
                    value = (ushort)(scheduleWnd.chkWednsdayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(293, value);
                    value = (ushort)(scheduleWnd.chkThursdayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(294, value);
                    value = (ushort)(scheduleWnd.chkFridayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(295, value);
                    value = (ushort)(scheduleWnd.chkSaturdayUse.IsChecked == true ? 1 : 0);
                    // Only the final write carries the changed_schedule text.
                    SetValueForController(296, value, Res2Str("changed_schedule"));
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Resets the model through model.Init. The blink flag and the animation model keep their
        /// values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();

        }
    }
}
