/*
 * Shows and edits the state of a chiller controller with four compressors in a WPF detail view.
 * UpdateUI passes each raw data frame to the bound model. It then copies the remote-stop and
 * Halon-alarm flags into fields that a one-second DispatcherTimer reads to blink two warning
 * labels, and copies the compressor and cooling/heating outputs into the animation model. The
 * click handlers open setup dialogs through base-class helpers, each pairing a write address with
 * the current value read from controller.recent_data. The schedule handler loads and writes a
 * whole block of weekly schedule registers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Facilities;
using HVACControlLibrary;
using Util;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_Chiller4cycle_V136.xaml
    /// </summary>
    public partial class DV_Chiller4cycle_V136 : BaseDetailView
    {
	    /// <summary>
	    /// Model declared as the XAML resource "model"; UpdateUI feeds it raw frames and reads its
	    /// decoded flags back.
	    /// </summary>
	    private DV_Chiller4cycle_V136Model model;
        /// <summary>
        /// Model of the chiller animation control; UpdateUI writes compressor and mode states into
        /// it, and nothing here reads it back.
        /// </summary>
        private Chiller4cycleModel aniModel;

        /// <summary>
        /// Set by UpdateUI and read only by the timer tick, so the blinking follows the latest
        /// frame with up to one tick of delay.
        /// </summary>
        private bool bRemoteStop = false;
        private bool bHalonStop = false;
        /// <summary>
        /// Created in Init; Start and Stop are tied to Loaded and Unloaded.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Does not assign controller, so the handlers that read controller.recent_data need a
        /// controller set elsewhere before they are clicked.
        /// </summary>
        public DV_Chiller4cycle_V136()
        {
            // Must come before Init, because Init reads Resources and the ani element, and both
            // exist only after InitializeComponent.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name in the header and keeps the controller used by every setup
        /// handler.
        /// </summary>
        public DV_Chiller4cycle_V136(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Wires both models and the blink timer; both constructors call it once, right after the
        /// XAML is built.
        /// </summary>
        void Init()
        {
            // The as cast yields null instead of throwing if the resource is missing or of another
            // type, and UpdateUI and InitializeUI would then fail on model.
            model = Resources["model"] as DV_Chiller4cycle_V136Model;
            aniModel = ani.GetModel();

            // The DispatcherTimer ticks on the UI thread, so it can change the TextBlocks
            // directly. It runs while the view is loaded whether or not an alarm is active.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // Each tick flips the label once, so a label is shown for one second and hidden for
            // the next, a full blink every two seconds.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Restarts the timer when the view is shown again after an Unloaded event stopped it.
            Loaded += (s, e) => stopFlickerTimer.Start();
            // Stops ticking while the view is off screen, so no tick touches labels that are not
            // shown.
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// 원격정지와 Halon 알람에 대해서 1초마다 Flick을 보여주기 위한 Timer Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Toggles on each tick while the flag holds: Visible becomes Hidden on one tick and
            // Hidden becomes Visible on the next.
            if (bRemoteStop) //원격정지
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Once UpdateUI clears the flag, the next tick hides the label even if it was
                // mid-blink.
                txtRemoteStop.Visibility = Visibility.Hidden;
            }

            if (bHalonStop) //Halon 알람
            {
                if (txtHalonStop.Visibility == Visibility.Visible)
                    txtHalonStop.Visibility = Visibility.Hidden;
                else
                    txtHalonStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHalonStop.Visibility = Visibility.Hidden;
            }
        }

        #region implements the interface members
        /// <summary>
        /// Called with each raw data frame; model.Update must run first, because the flag and
        /// output properties read below come from the frame it has just decoded.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {                  
            model.Update(data);

            // Only the flags are stored here; the labels change on the next timer tick, not on
            // this call.
            bRemoteStop = model.System_RemoteStop;
            bHalonStop = model.Alarm_Halon;

            // Compressors 1 to 4 map one to one onto the animation model's Comp1 to Comp4.
            aniModel.Comp1 = model.Output_Comp1;
            aniModel.Comp2 = model.Output_Comp2;
            aniModel.Comp3 = model.Output_Comp3;
            aniModel.Comp4 = model.Output_Comp4;

            // Cooling and Heating are passed over as separate values, so the animation gets both
            // the way the model decodes them.
            aniModel.Cooling = model.System_Cooling;
            aniModel.Heating = model.System_Heating;
        }

        /// <summary>
        /// Checks the controller because, unlike the handlers below, it is reachable from a view
        /// built with the parameterless constructor, and it shows an error instead of writing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Writes to address 244 and passes the current word 44; btnSchedule_Click reads bit 0
            // of the same word as the running state.
            SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], (ushort)1);
        }

        /// <summary>
        /// The setpoint and both deviations use scale 10 with ranges given to one decimal, such as
        /// 0.1~5.0, while counts and times use scale 1.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)339, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)340, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)341, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }

        /// <summary>
        /// Delay parameters allow 1 to 250 seconds plus one extra value, 0, labelled "unused"; the
        /// last argument tells the dialog whether the stored value is that 0.
        /// </summary>
        private void btnParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Throughout this view the recent_data index is the write address minus 200: address
            // 250 reads index 50, and 342 below reads index 142.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        
        /// <summary>
        /// The list keys are the raw values written to the controller; the current word 49 picks
        /// the pre-selected entry, and 0 means unused.
        /// </summary>
        private void btnOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[49], (ushort)249, true, items);
        }

        /// <summary>
        /// Two-entry list; 0 and 1 choose the switching mode named by the labels.
        /// </summary>
        private void btnOSCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[142], (ushort)342, true, items);
        }

        /// <summary>
        /// A plain 0/1 use flag for freeze protection, with the current value read from word 144.
        /// </summary>
        private void btnFPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("freeze_protect_use"), controller.recent_data[144], (ushort)344, true, items);
        }


        /// <summary>
        /// The freeze-protection setpoint shares the setpoint's range and scale, but goes through
        /// ParameterSetupControllerValue instead of SetupControllerValue.
        /// </summary>
        private void btnFPSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)345, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnFPSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)346, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnFPRuntime_Click(object sender, RoutedEventArgs e)
        {
            // Run time takes whole minutes from 1 to 999, at scale 1.
            ParameterSetupControllerValue(sender, Res2Str("minute"), (ushort)347, 1, Range2Str("1~999", Res2Str("minute")), 1, 999);
        }

        /// <summary>
        /// Stop time has the run time's 1~999 minute range but adds the matched value 0 shown as
        /// "unused", tested against word 148.
        /// </summary>
        private void btnFPStoptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)348, 1, Range2Str("1~999", Res2Str("minute")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[148] == 0);
        }

        /// <summary>
        /// Each of the four analog outputs, AO1 to AO4, is offered the same four modes, keyed 0 to
        /// 3.
        /// </summary>
        private void btnAnlaogAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("cooling"));
            items.Add(3, Res2Str("temper_record"));

            // AO1 to AO4 read words 149 to 152 and write addresses 349 to 352.
            SetupControllerListValue("AO1", controller.recent_data[149], (ushort)349, true, items);
        }

        private void btnAnlaogAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("cooling"));
            items.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO2", controller.recent_data[150], (ushort)350, true, items);
        }

        private void btnAnlaogAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("cooling"));
            items.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO3", controller.recent_data[151], (ushort)351, true, items);
        }

        private void btnAnlaogAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("cooling"));
            items.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO4", controller.recent_data[152], (ushort)352, true, items);
        }

        /// <summary>
        /// The upper and lower temperature-record limits sit at addresses 324 and 323, apart from
        /// the analog-output block at 349 to 356.
        /// </summary>
        private void btnAnlaogTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)324, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Output calibration is a whole-number percentage from -20 to 20 at scale 1, at addresses
        /// 353 to 356 for AO1 to AO4.
        /// </summary>
        private void btnAnlaogAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)353, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAnlaogAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)354, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAnlaogAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)355, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAnlaogAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", (ushort)356, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnAnlaogTempRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)323, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        /// <summary>
        /// Enables the heating-monitor sensor with a 0/1 flag at address 300.
        /// </summary>
        private void btnSensorUseHeatingMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("heating_monitor"), controller.recent_data[100], (ushort)300, true, items);
        }

        private void btnSensorUseFreezeProtectMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("freezing_protect_sensor"), controller.recent_data[101], (ushort)301, true, items);
        }       
        
        /// <summary>
        /// The three sensor calibrations, at addresses 307 to 309, allow ±20.0 ℃ at scale 10.
        /// </summary>
        private void btnSensorControlSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)307, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorHeatingMonitorSensorCal_Click(object sender, RoutedEventArgs e)
        {            
            ParameterSetupControllerValue(sender, "℃", (ushort)308, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSensorFreezeProtectSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)309, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// The heating-monitor limits allow up to 150.0 ℃, wider than the 100.0 ℃ top used for the
        /// control setpoints.
        /// </summary>
        private void btnSensorHeatingMonitorLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)337, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnSensorHeatingMonitorUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)338, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        /// <summary>
        /// Alarm delays follow the same 1~250 second pattern with 0 as "unused", each at its own
        /// address: 254 to 257, then 261 to 267.
        /// </summary>
        private void btnAlarmSettingMainPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnAlarmSettingSubPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)255, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnAlarmSettingCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)256, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnAlarmSettingComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)257, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnAlarmSettingOverheating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)261, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnAlarmSettingOvercooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)262, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnAlarmSettingWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnAlarmSettingHalon_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)264, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnAlarmSettingRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)265, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnAlarmSettingLowWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnAlarmSettingHighWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        /// <summary>
        /// The temperature alarms use -501 as the "unused" value instead of 0, because 0 lies
        /// inside their -50.0~100.0 range. The current-value test uses -501 to match.
        /// </summary>
        private void btnAlarmSettingLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)272, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[72] == -501);
        }

        private void btnAlarmSettingHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)273, 10, Range2Str("-50.0~100.0", "℃"), -50, 100, true, -501, Res2Str("unused"), controller.recent_data[73] == -501);
        }

        /// <summary>
        /// Loads the dialog from words 74 and 76 to 96, and after OK writes addresses 274 and 276
        /// to 296, the same offset of 200. Address 275 is neither read nor written.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC dlg = new ScheduleWndForHVAC();

            // load data
            if (controller.recent_data[74] > 0)
                dlg.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[90] > 0)
                dlg.chkSundayUse.IsChecked = true;

            // The start and end words are used directly as combo-box indexes, so each value must
            // be a valid index for the dialog's time lists.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                dlg.chkMondayUse.IsChecked = true;

            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[84];

            if (controller.recent_data[92] > 0)
                dlg.chkTuesdayUse.IsChecked = true;

            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[78];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[85];

            if (controller.recent_data[93] > 0)
                dlg.chkWednsdayUse.IsChecked = true;

            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[79];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[86];

            if (controller.recent_data[94] > 0)
                dlg.chkThursdayUse.IsChecked = true;

            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[80];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[87];

            if (controller.recent_data[95] > 0)
                dlg.chkFridayUse.IsChecked = true;

            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[81];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[88];

            if (controller.recent_data[96] > 0)
                dlg.chkSaturdayUse.IsChecked = true;

            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[82];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[89];

            // ShowDialog returns a nullable bool; Value is true only when the dialog is accepted.
            if(dlg.ShowDialog().Value)
            {
                // Bit 0 of word 44 marks the chiller as running. For example, 3 & 1 = 1 stops here
                // with a message, while 2 & 1 = 0 goes on. The check runs after the dialog closes,
                // so edits made while running are discarded.
                int nTempOnOff = controller.recent_data[44];
                bool bOnOff = (nTempOnOff & 0x0001) > 0 ? true : false;
                if (bOnOff) // running
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                //MODBUS Write 일 경우 UINT16, INT16(서로 작용만 다름)
                ushort usVal = 0;

                // Writes the master use flag first, then the seven start times, the seven end
                // times and the seven day flags, each group in Sunday-to-Saturday order.
                SetValueForController((ushort)274, (dlg.chkUseSchedule.IsChecked.Value ? 1 : 0)); //스케줄 사용 유무
        
                // Start times, Sunday to Saturday, go to addresses 276 to 282.
                usVal = (ushort)dlg.cmbSundayStartTime.SelectedIndex; //일요일 시작 시간
                SetValueForController((ushort)276, usVal);
                                
                usVal = (ushort)dlg.cmbMondayStartTime.SelectedIndex; //월요일 시작 시간
                SetValueForController((ushort)277, usVal);
                
                usVal = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex; //화요일 시작 시간
                SetValueForController((ushort)278, usVal);
                
                usVal = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex; //수요일 시작 시간
                SetValueForController((ushort)279, usVal);
                
                usVal = (ushort)dlg.cmbThursdayStartTime.SelectedIndex; //목요일 시작 시간
                SetValueForController((ushort)280, usVal);
                
                usVal = (ushort)dlg.cmbFridayStartTime.SelectedIndex; //금요일 시작 시간
                SetValueForController((ushort)281, usVal);
                
                usVal = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex; //토요일 시작 시간
                SetValueForController((ushort)282, usVal);

                // End times, Sunday to Saturday, go to addresses 283 to 289.
                usVal = (ushort)dlg.cmbSundayEndTime.SelectedIndex; //일요일 종료 시간
                SetValueForController((ushort)283, usVal);
                
                usVal = (ushort)dlg.cmbMondayEndTime.SelectedIndex; //월요일 종료 시간
                SetValueForController((ushort)284, usVal);
                
                usVal = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex; //화요일 종료 시간
                SetValueForController((ushort)285, usVal);
                
                usVal = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex; //수요일 종료 시간
                SetValueForController((ushort)286, usVal);
                
                usVal = (ushort)dlg.cmbThursdayEndTime.SelectedIndex; //목요일 종료 시간
                SetValueForController((ushort)287, usVal);
                
                usVal = (ushort)dlg.cmbFridayEndTime.SelectedIndex; //금요일 종료 시간
                SetValueForController((ushort)288, usVal);
                
                usVal = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex; //토요일 종료 시간
                SetValueForController((ushort)289, usVal);

                // The day-use flags are written as 1 or 0 to addresses 290 to 296.
                usVal = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0); //일요일 스케줄 유무
                SetValueForController((ushort)290, usVal);
                
                usVal = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0); //월요일 스케줄 유무
                SetValueForController((ushort)291, usVal);
              
                usVal = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0); //화요일 스케줄 유무
                SetValueForController((ushort)292, usVal);
                
                usVal = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0); //수요일 스케줄 유무
                SetValueForController((ushort)293, usVal);
                
                usVal = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0); //목요일 스케줄 유무
                SetValueForController((ushort)294, usVal);
                
                usVal = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0); //금요일 스케줄 유무
                SetValueForController((ushort)295, usVal);

                usVal = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0); //토요일 스케줄 유무
                // Only this last write passes the "changed_schedule" message, so it comes once,
                // after all 22 writes.
                SetValueForController((ushort)296, usVal, Res2Str("changed_schedule"));

            }
        }

        #endregion

        /// <summary>
        /// Resets the bound model through model.Init; the blink flags and the animation model keep
        /// their values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
