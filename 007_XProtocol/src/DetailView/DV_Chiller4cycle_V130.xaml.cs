/*
 * Shows the live state of a four-compressor chiller controller and lets the user change its
 * settings. UpdateUI feeds each received byte array into the model resource declared in the XAML.
 * It then copies the compressor outputs and the cooling and heating modes into the animation
 * control's model, and latches the remote-stop and halon flags that a one-second DispatcherTimer
 * uses to flash two warning texts. Each button handler opens a setup dialog through helpers on
 * BaseDetailView, passing a register address, a scale, a range text, limits and, where one is
 * read, the current value from controller.recent_data. In every call here that reads recent_data,
 * the address written is the index read plus 200, for example index 50 and address 250.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_Chiller4cycle_V130.xaml
    /// </summary>
    public partial class DV_Chiller4cycle_V130 : BaseDetailView
    {
        /// <summary>
        /// The instance declared in this view's XAML resources under the key "model". It stays null
        /// until Init fetches it, which happens only after InitializeComponent has run.
        /// </summary>
        XProtocol.DetailView.Models.DV_Chiller4cycle_V130Model   model = null;
        /// <summary>
        /// Model of the ani control. UpdateUI copies the four compressor outputs and the cooling
        /// and heating modes into it on every update, and nothing here reads it back.
        /// </summary>
        Facilities.Chiller4cycleModel aniModel = null;

        /**************************************************
        * Constructors
        ***************************************************/
        public DV_Chiller4cycle_V130()
        {
            /* for Design Purpose */
            InitializeComponent();
            // Both constructors call Init after InitializeComponent because Init reads the "model"
            // resource and the ani element, which exist only once the XAML has been loaded.
            Init();
        }

        /// <summary>
        /// Runtime constructor. The controller is kept for the handlers, which read its recent_data
        /// and pass register addresses to the base-class setup helpers.
        /// </summary>
        public DV_Chiller4cycle_V130(Common.Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(this.txtDetailController, ctrl.Name);
            controller = ctrl;

            Init();
        }

        /**************************************************
        * Methods
        ***************************************************/
        private void Init()  
        {
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_Chiller4cycle_V130Model;
            aniModel = this.ani.GetModel();

            // The timer is created for every view and runs while it is loaded. It toggles the
            // warning texts once per second.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Start is called here as well, before the view is loaded, so the timer ticks from
            // construction on. The Loaded and Unloaded handlers then restart it or stop it each
            // time the view enters or leaves the visual tree.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// UpdateUI latches these from the model and the timer tick reads them. They decide only
        /// whether a warning text flashes, not what it says.
        /// </summary>
        bool bRemoteStop = false;
        bool bHalonStop = false;
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Runs once per second. While a flag is set, the matching text is visible on one tick and
        /// hidden on the next, so it shows for one second out of every two. When a flag is cleared,
        /// the next tick forces the text to Hidden, so a flash can stay on screen up to one second
        /// after the alarm ends. Hidden, unlike Collapsed, keeps the text's layout space, so the
        /// surrounding elements do not move while it flashes.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible /*use visibility as flag instead of creating a bool variable */) 
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
            if (bHalonStop)
            {
                if (txtHalonStop.Visibility == Visibility.Visible /*use visibility as flag instead of creating a bool variable */)
                    txtHalonStop.Visibility = Visibility.Hidden;
                else
                    txtHalonStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHalonStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The model must be updated first, because the two flags and the six animation properties
        /// are all read from it afterwards. In the reverse order the screen would show the previous
        /// frame's state.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            model.Update(data);
            bRemoteStop = model.System_RemoteStop;
            bHalonStop = model.Alarm_Halon;
            
            // The animation model gets only the compressor outputs and the cooling and heating
            // modes. Alarm states reach the screen through the two flags and the timer instead.
            aniModel.Comp1 = model.Output_Comp1;
            aniModel.Comp2 = model.Output_Comp2;
            aniModel.Comp3 = model.Output_Comp3;
            aniModel.Comp4 = model.Output_Comp4;
            aniModel.Cooling = model.System_Cooling;
            aniModel.Heating = model.System_Heating;
        }


        #region Control 이벤트 핸들러

        /// <summary>
        /// With no controller this shows an error and writes nothing. Otherwise it passes address
        /// 244 with the current status word from recent_data[44], the same word whose bit 0 the
        /// schedule handler treats as the running state.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
                this.SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
        }


        /// <summary>
        /// Temperatures pass 10 as the scale to match their one-decimal ranges, while seconds,
        /// minutes and percentages pass 1. The two limits after the range text repeat the range in
        /// plain units, so -50.0~100.0 becomes -50 and 100.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 339, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// These plain value handlers take no current value from recent_data; they hand over only
        /// the sender button. Cooling and heating deviations, at addresses 340 and 341, share the
        /// 0.1~5.0 range.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 340, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 341, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }        

        /// <summary>
        /// Delay settings in seconds accept 1~250 and also offer 0 as an extra value labelled
        /// "unused". The final argument is true when recent_data already holds that 0, for example
        /// recent_data[50] == 0 for this address, 250.
        /// </summary>
        private void btnParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// List items map stored values to localized labels. Here 0 means unused and 1 to 4 pick a
        /// cooling step, so a stored 3 is labelled step3. The current value comes from
        /// recent_data[49], and the choice is written to 249.
        /// </summary>
        private void btnOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[49], 249, true, values);
        }

        /// <summary>
        /// Only two choices, keyed 0 and 1. The current value is read from recent_data[142], and
        /// the result goes to address 342.
        /// </summary>
        private void btnOSCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[142], 342, true, values);
        }

        private void btnFPUse_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("freeze_protect_use"), controller.recent_data[144], 344, true, values);
        }

        /// <summary>
        /// Freeze-protection values go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. Both take the same argument pattern: unit, address, scale, range
        /// text and the two limits.
        /// </summary>
        private void btnFPSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 345, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnFPSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 346, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnFPRuntime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 347, 1, Range2Str("1~999", Res2Str("minute")), 1, 999);
        }

        /// <summary>
        /// Unlike the run time above, the stop time also allows 0 as "unused". That value is
        /// checked against recent_data[148].
        /// </summary>
        private void btnFPStoptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 348, 1, Range2Str("1~999", Res2Str("minute")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[148] == 0);
        }

        /// <summary>
        /// Each analog output, AO1 to AO4, gets the same four choices keyed 0 to 3. The outputs
        /// differ only in label, in the index read (149 to 152) and in the address written (349 to
        /// 352).
        /// </summary>
        private void btnAnlaogAO1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("cooling"));
            values.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO1", controller.recent_data[149], 349, true, values);
        }

        private void btnAnlaogAO2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("cooling"));
            values.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO2", controller.recent_data[150], 350, true, values);
        }

        private void btnAnlaogAO3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("cooling"));
            values.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO3", controller.recent_data[151], 351, true, values);
        }

        private void btnAnlaogAO4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("cooling"));
            values.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO4", controller.recent_data[152], 352, true, values);
        }

        /// <summary>
        /// The temperature-record limits, 324 for the upper and 323 for the lower, take the
        /// -50.0~100.0 range with scale 10.
        /// </summary>
        private void btnAnlaogTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Output calibrations are whole percentages from -100 to 100 with scale 1, at addresses
        /// 353 to 356 for AO1 to AO4.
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
        /// Sensor use switches are keyed 0 for unused and 1 for used. They read recent_data[100]
        /// and [101] and write 300 and 301.
        /// </summary>
        private void btnSensorUseHeatingMonitoring_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("heating_monitor"), controller.recent_data[100], 300, true, values);
        }

        private void btnSensorUseFreezeProtectMonitoring_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new XProtocol.SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("freezing_protect_sensor"), controller.recent_data[101], 301, true, values);
        }

        /// <summary>
        /// Sensor calibration offsets allow -20.0~20.0 ℃ with scale 10, at addresses 307, 308 and
        /// 309.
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
        /// The heating monitor limits use a wider -50.0~150.0 range than the other temperatures
        /// here, at 337 for the lower and 338 for the upper.
        /// </summary>
        private void btnSensorHeatingMonitorLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 337, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnSensorHeatingMonitorUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 338, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        /// <summary>
        /// Alarm delays follow the same pattern: 1~250 seconds plus 0 as "unused". Addresses run
        /// from 254 to 257, then from 261 to 267, each read from the recent_data index 200 lower.
        /// </summary>
        private void btnAlarmSettingMainPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnAlarmSettingSubPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnAlarmSettingCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnAlarmSettingComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnAlarmSettingOverheating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnAlarmSettingOvercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnAlarmSettingWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnAlarmSettingHalon_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnAlarmSettingRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnAlarmSettingLowWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnAlarmSettingHighWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnAlarmSettingLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // The low-temperature alarm uses -50.1 ℃ as its "unused" value, one step below the
            // -50.0 minimum. It is written as is in tenths, -501, which is why the current value
            // is compared with -501 and not with 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 272, 10, Range2Str("-50.0~100.0","℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[72] == -501);
        }

        /// <summary>
        /// Uses the same -501 "unused" value as the low-temperature alarm, compared here with
        /// recent_data[73].
        /// </summary>
        private void btnAlarmSettingHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 273, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[73] == -501);
        }

        /// <summary>
        /// Fills the schedule window from recent_data, then writes every field back, but only if
        /// the user confirms and the controller is not running.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC wnd = new XProtocol.SetupWindows.ScheduleWndForHVAC();
            // Checkboxes are only ever set to true here. A zero leaves them in the state the
            // window starts with.
            if (controller.recent_data[74] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[90] > 0)
                wnd.chkSundayUse.IsChecked = true;

            // Start and end times are used directly as combo box indexes. recent_data[76..82] hold
            // the Sunday to Saturday start times, [83..89] the end times, [90..96] the day enable
            // flags, and [74] the overall enable.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                wnd.chkMondayUse.IsChecked = true;

            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[84];

            if (controller.recent_data[92] > 0)
                wnd.chkTuesdayUse.IsChecked = true;

            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[78];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[85];

            if (controller.recent_data[93] > 0)
                wnd.chkWednsdayUse.IsChecked = true;

            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[79];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[86];

            if (controller.recent_data[94] > 0)
                wnd.chkThursdayUse.IsChecked = true;

            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[80];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[87];

            if (controller.recent_data[95] > 0)
                wnd.chkFridayUse.IsChecked = true;

            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[81];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[88];

            if (controller.recent_data[96] > 0)
                wnd.chkSaturdayUse.IsChecked = true;

            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[82];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[89];

            if (wnd.ShowDialog().Value)
            {
                // Bit 0 of the status word means running. For example, 0x03 & 0x01 is 1, so
                // changes are refused, while 0x02 & 0x01 is 0, so the writes go ahead. The status
                // is read after the dialog closes, so it reflects the latest update at that
                // moment.
                int nStatus = controller.recent_data[44];
                bool bRunning = ((nStatus & 0x01) > 0);
                if (bRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // Writes go in a fixed order: the enable flag at 274, start times at 276 to
                    // 282, end times at 283 to 289, then day flags at 290 to 296, each running
                    // Sunday to Saturday.
                    UInt16 value;

                    value = 0;
                    SetValueForController(274, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);                    

                    // SelectedIndex is cast to UInt16 and stored as is, in the same form it was
                    // read in.
                    value = (UInt16)wnd.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(276, value);

                    value = (UInt16)wnd.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(277, value);

                    value = (UInt16)wnd.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(278, value);

                    value = (UInt16)wnd.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(279, value);

                    value = (UInt16)wnd.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(280, value);

                    value = (UInt16)wnd.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(281, value);

                    value = (UInt16)wnd.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(282, value);


                    value = (UInt16)wnd.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(283, value);

                    value = (UInt16)wnd.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(284, value);

                    value = (UInt16)wnd.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(285, value);

                    value = (UInt16)wnd.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(286, value);

                    value = (UInt16)wnd.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(287, value);

                    value = (UInt16)wnd.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(288, value);

                    value = (UInt16)wnd.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(289, value);


                    // Day flags are written as 1 or 0 from the checkboxes. This matches how they
                    // were read, where any value above 0 counted as checked.
                    value = (UInt16)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(290, value);

                    value = (UInt16)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(291, value);

                    value = (UInt16)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(292, value);

                    value = (UInt16)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(293, value);

                    value = (UInt16)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(294, value);

                    value = (UInt16)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(295, value);

                    value = (UInt16)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    // Only this final write passes the changed_schedule text, and it does so after
                    // every other field has been sent.
                    SetValueForController(296, value, Res2Str("changed_schedule"));
                }
            }
        }

        #endregion

        /// <summary>
        /// Resets only the resource model. The animation model and the two flash flags keep their
        /// last values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }
    }
}
